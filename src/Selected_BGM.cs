/*
 * Builds the background music choices for a dropdown and hands the chosen clip to other scripts.
 * On the first Awake of a session it seeds static lists with the default clip, then a coroutine
 * converts each mp3 in the BGM folder to wav, deletes the mp3s, loads the wav files in name order
 * and fills the dropdown. Later Awakes refill the dropdown from the static lists and restore the
 * stored index. Preview playback swaps between the selected clip and the title music, and
 * SetAudioClip returns the clip at the stored index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using NAudio.Wave;
using System.IO;

public class Selected_BGM : MonoBehaviour
{
    [SerializeField]
    private TMP_Dropdown bgm_dropdown_tmp;
    [SerializeField]
    private AudioSource defaltbgm_audiosource;

    private const string BGM_PATH = "/../YOUR_RESOURCES/BGM/";

    private static List<string> bgmname_list;
    private static List<AudioClip> bgm_clip_list;
    /// <summary>
    /// The static lists and flag outlive scene loads, so the folder is scanned and converted only
    /// once per session.
    /// </summary>
    private static bool OnlyAwakeLoadBGM;
    private static int dropdown_value;

    [SerializeField]
    private AudioSource titlebgm_audiosource;
    [SerializeField]
    private Image audio_image;
    [SerializeField]
    private Sprite[] audio_sprite;

    private bool testplaybgm_flag;

    void Awake()
    {
        if (!OnlyAwakeLoadBGM)
        {
            dropdown_value = 0;
            bgm_dropdown_tmp.ClearOptions();
            bgmname_list = new List<string>();
            bgm_clip_list = new List<AudioClip>();
            bgmname_list.Add("Defalt_BGM");
            bgm_clip_list.Add(defaltbgm_audiosource.clip);
            StartCoroutine(GetBGM());

            OnlyAwakeLoadBGM = true;
        }
        else
        {
            bgm_dropdown_tmp.ClearOptions();
            bgm_dropdown_tmp.AddOptions(bgmname_list);
            bgm_dropdown_tmp.value = dropdown_value;
        }
    }

    /// <summary> 
    /// mp3ファイル取得処理 
    /// </summary> 
    IEnumerator Convert_mp3_to_wav(string name)
    {
        // mp3形式ファイル取得 
        WaveFormat target_format = new WaveFormat(44100, 16, 1);

        Mp3FileReader mp3 = new Mp3FileReader(Application.dataPath + BGM_PATH + name + ".mp3");
        using (var pcm = new WaveFormatConversionStream(target_format, mp3))
        {
            // PCM形式への変換 
            WaveFileWriter.CreateWaveFile(Application.dataPath + BGM_PATH + name + ".wav", pcm);
        }
        // The conversion runs entirely before this yield, so each file is converted within a
        // single frame.
        yield return null;
    }

    IEnumerator GetBGM()
    {
        //WAV：非圧縮の音声ファイル


        DirectoryInfo di = new DirectoryInfo(Application.dataPath + BGM_PATH);

        List<FileInfo> fileinfo = new List<FileInfo>();
        fileinfo.AddRange(di.GetFiles("*.mp3"));

        foreach(var x in fileinfo)
        {
            yield return StartCoroutine(Convert_mp3_to_wav(Path.GetFileNameWithoutExtension(x.Name)));
        }

        // All conversions finish before any mp3 is deleted; read-only flags are cleared so Delete
        // can remove the file.
        foreach(var x in fileinfo)
        {
            if ((x.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                x.Attributes = FileAttributes.Normal;
            }

            x.Delete();
        }

        List<FileInfo> fileinfolist = new List<FileInfo>();
        fileinfolist.AddRange(di.GetFiles("*.wav"));

        // Sorting by name fixes the order, so wav i ends up at dropdown index i+1 after the
        // default at 0.
        fileinfolist.Sort((x, y) =>
        {
            return x.Name.CompareTo(y.Name);
        });

        foreach (var fileAndPath in fileinfolist)
        {
            var path = "File://" + fileAndPath;
            var www = new WWW(path);
            // Each clip is loaded from a file URL and waited for before the next one starts.
            yield return www;
            bgm_clip_list.Add(www.GetAudioClip(true, true));
            // Names and clips are appended together, keeping both lists index-aligned with the
            // dropdown; commas are removed from the shown name.
            bgmname_list.Add(Path.GetFileNameWithoutExtension(path).Replace(",", ""));
        }

        // Options are added only after every clip has loaded.
        bgm_dropdown_tmp.AddOptions(bgmname_list);
    }

    /// <summary>
    /// Toggles a preview of the selected clip. Starting the preview stops the title music;
    /// stopping it is TestBGM_Stop.
    /// </summary>
    public void TestBGM_PlayandStop()
    {
        if (!testplaybgm_flag)
        {
            if(titlebgm_audiosource != null)
            {
                titlebgm_audiosource.Stop();
            }
            audio_image.sprite = audio_sprite[0];
            defaltbgm_audiosource.clip = bgm_clip_list[bgm_dropdown_tmp.value];
            defaltbgm_audiosource.Play();
            testplaybgm_flag = true;
        }
        else
        {
            TestBGM_Stop();
        }
    }

    /// <summary>
    /// Resumes the title music from the start and shows the second sprite.
    /// </summary>
    public void TestBGM_Stop()
    {
        if (titlebgm_audiosource != null)
        {
            titlebgm_audiosource.Play();
        }

        audio_image.sprite = audio_sprite[1];
        defaltbgm_audiosource.Stop();
        testplaybgm_flag = false;
    }

    public void DropDownValue_Change()
    {
        dropdown_value = bgm_dropdown_tmp.value;
    }

    /// <summary>
    /// Static so other scenes can fetch the clip at the index last stored by DropDownValue_Change.
    /// </summary>
    public static AudioClip SetAudioClip()
    {
        return bgm_clip_list[dropdown_value];
    }
}
