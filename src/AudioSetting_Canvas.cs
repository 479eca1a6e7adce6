/*
 * Drives an audio settings panel whose sliders set AudioMixer parameters and are saved with
 * SaveGame. Start copies the inspector sprites and mixer into static fields, loads or seeds the
 * saved mixer-parameter names and slider values, then builds one nested AudioSetting per volume
 * panel. Each constructor either appends its slider's value or restores the saved one by panel
 * index, so panel order must match the saved list order. ValueChange does nothing until complete
 * is set after construction. Button handlers forward by panel index, and the remaining methods
 * switch which panels and buttons are visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Audio;
using System.Collections.Generic;
using TMPro;
using BayatGames.SaveGameFree;

public class AudioSetting_Canvas : MonoBehaviour
{
    [SerializeField]
    private GameObject backbutton;
    [SerializeField]
    private GameObject audiosettingbutton;
    [SerializeField]
    private GameObject base_panel;
    [SerializeField]
    private GameObject[] volume_panels;
    [SerializeField]
    private AudioMixer aud_mixer;
    [SerializeField]
    private Sprite[] vol_images;
    [SerializeField]
    private string[] mix_name;
    [SerializeField]
    private Slider[] sliders;

    [SerializeField]
    private AudioSource slider_audiosourse;

    private const string SV = "SLIDER_VALUES";
    private const string MN = "MIXER_NAMES";

    private static List<float> slidervalues;
    private static List<string> mixernames;

    AudioSetting[] audiosetting;
    private static Sprite[] volumeimages;
    private static AudioMixer audiomixer;

    private bool complete;

    void Start()
    {
        base_panel.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f) * 0.8f;

        // Static copies let the nested AudioSetting instances, created with new rather than set up
        // in the inspector, reach the sprites and the mixer.
        volumeimages = vol_images;
        audiomixer = aud_mixer;

        audiosetting = new AudioSetting[volume_panels.Length];

        // With nothing saved, the names come from mix_name in inspector order; entry i is the
        // mixer parameter driven by panel i.
        if (SaveGame.Load<List<string>>(MN) == null)
        {
            mixernames = new List<string>();

            foreach (var x in mix_name)
            {
                mixernames.Add(x);
            }

            Debug.Log("NewCreate_MN");
        }
        else
        {
            mixernames = SaveGame.Load<List<string>>(MN);
        }

        // An empty list on first run is filled by the constructors below, one value per panel.
        if (SaveGame.Load<List<float>>(SV) == null)
        {
            slidervalues = new List<float>();
        }
        else
        {
            slidervalues = SaveGame.Load<List<float>>(SV);
        }

        // SV is not saved until after this loop, so on first run every constructor appends; on
        // later runs each reads slidervalues[i], which needs a saved list at least as long as
        // volume_panels.
        for (int i = 0;i < volume_panels.Length;i++)
        {
            audiosetting[i] = new AudioSetting(volume_panels[i],i);
        }

        // Saving here persists the defaults the constructors collected on first run.
        SaveGame.Save(SV, slidervalues);
        SaveGame.Save(MN, mixernames);

        complete = true;

        // Listeners are added after values are restored, so the restore plays no click; later
        // value changes made from code, such as the step buttons or mute, do play it.
        foreach (var x in sliders)
        {
            x.onValueChanged.AddListener((a) =>
            {
                slider_audiosourse.PlayOneShot(slider_audiosourse.clip);
            });
        }
    }

    public void ValueChange(int num)
    {
        if (complete)
        {
            Debug.Log("here");
            Debug.Log(audiosetting.Length);

            audiosetting[num].Slider_ValueChange();
        }
    }

    /// <summary>
    /// Step buttons change only slider.value by 10, which Slider clamps to its range; storing,
    /// saving and the mixer update happen in Slider_ValueChange, not here.
    /// </summary>
    public void ValueDown_Button(int num)
    {
        audiosetting[num].Slider_ValueChange_Button(false);
    }

    public void ValueUp_Button(int num)
    {
        audiosetting[num].Slider_ValueChange_Button(true);
    }

    public void MuteButton(int num)
    {
        audiosetting[num].Slider_Mute();
    }

    public void BackButton_Push()
    {
        base_panel.SetActive(false);
        backbutton.SetActive(false);
        audiosettingbutton.SetActive(true);
    }

    /// <summary>
    /// The ...2 variants keep the settings button hidden both when opening and when closing.
    /// </summary>
    public void BackButton2_Push()
    {
        base_panel.SetActive(false);
        backbutton.SetActive(false);
        audiosettingbutton.SetActive(false);
    }

    public void AudioSettingButton_Push()
    {
        base_panel.SetActive(true);
        backbutton.SetActive(true);
        audiosettingbutton.SetActive(false);
    }

    public void AudioSettingButton2_Push()
    {
        base_panel.SetActive(true);
        backbutton.SetActive(false);
        audiosettingbutton.SetActive(false);
    }

    /// <summary>
    /// One instance per volume panel; my_number indexes the shared static lists slidervalues and
    /// mixernames.
    /// </summary>
    class AudioSetting : AudioSetting_Canvas
    {
        /// <summary>
        /// slider自体
        /// </summary>
        Slider slider { get; set; }

        /// <summary>
        /// textMeshPro_Text,現在の値の表示
        /// </summary>
        TextMeshProUGUI text_tmp { get; set; }

        Image volume_image { get; set; }

        public int my_number { get; set; }

        float min = -80f;
        float max;
        float center;
        /// <summary>
        /// Holds the slider value from before a mute so the next mute press can restore it.
        /// </summary>
        float slider_value { get; set; }


        public AudioSetting(GameObject panel, int number)
        {
            slider = panel.GetComponentInChildren<Slider>();
            // Takes the element at index 1 of each component list, so the panel's child order
            // decides which text and image are updated.
            text_tmp = panel.GetComponentsInChildren<TextMeshProUGUI>()[1];
            volume_image = panel.GetComponentsInChildren<Image>()[1];
            my_number = number;

            if (SaveGame.Load<List<float>>(SV) == null)
            {
                slidervalues.Add(slider.value);
            }
            else
            {
                slider.value = slidervalues[number];
            }

            VolumeImage_Change(slider.value);
        }

        public void Slider_ValueChange()
        {
            slidervalues[my_number] = slider.value;
            SaveGame.Save(SV, slidervalues);
            VolumeImage_Change(slider.value);
        }

        public void Slider_ValueChange_Button(bool up)
        {
            if (up)
            {
                slider.value += 10;
            }
            else
            {
                slider.value -= 10;
            }
        }

        /// <summary>
        /// Toggles on the stored value: at 70, mute keeps 70 and sets 0; pressing again restores
        /// 70. If the value reached 0 without a mute this session, slider_value is still 0 and the
        /// second press leaves it at 0.
        /// </summary>
        public void Slider_Mute()
        {
            if (slidervalues[my_number] != 0)
            {
                slider_value = slider.value;
                slider.value = 0;
                slidervalues[my_number] = 0;
            }
            else
            {
                slider.value = slider_value;
                slidervalues[my_number] = slider_value;
            }

            SaveGame.Save(SV, slidervalues);
            VolumeImage_Change(slider.value);
        }

        /// <summary>
        /// text と volume_image　の変更
        /// </summary>
        /// <param name="value"></param>
        public void VolumeImage_Change(float value)
        {
            // F0 shows the value rounded to a whole number.
            text_tmp.text = value.ToString("F0");

            // Needs at least four sprites: 50 picks index 2, 10 picks index 1, 0.5 picks index 0.
            if (value > 66.6f)
            {
                volume_image.sprite = volumeimages[3];
            }
            else if (value > 33.3f)
            {
                volume_image.sprite = volumeimages[2];
            }
            else if (value >= 0.8f)
            {
                volume_image.sprite = volumeimages[1];
            }
            else
            {
                volume_image.sprite = volumeimages[0];
            }

            MixerValue_Change();
        }

        public void MixerValue_Change()
        {
            // Maps the slider to decibels on a square-root curve: 100 gives 0, 25 gives
            // sqrt(0.25)*80-80 = -40, 0 gives -80, so low settings are louder than a linear
            // mapping would make them.
            float now_value = slider.value / 100;

            float value = Mathf.Sqrt(now_value) * 80 - 80;

            Debug.Log("set_value" + now_value);

            audiomixer.SetFloat(mixernames[my_number], value);
        }
    }
}
