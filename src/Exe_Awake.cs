/*
 * Starts an external helper process once and keeps a single copy of this object across scene
 * loads, talking to the helper over redirected standard input and output. The first instance
 * stores itself in the static awaker, launches the helper with a hidden window and sends
 * mouse_off; later instances destroy themselves. The X key and the button handlers flip X_Push and
 * send mouse_on or mouse_off. Output lines arrive on a background thread: lines containing '!'
 * become Smoothing_Data, and a StartUp line makes it send mouse_off again. The process handle is
 * released by whichever of the exit callback and the quit handler runs first.
 */
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class Exe_Awake : MonoBehaviour
{
    Process cmdprocess;

    ProcessStartInfo samp;
    public static GameObject awaker;

    //Gazeの介入制御
    public bool X_Push;
    const string MOUSE_ON = "0";
    const string MOUSE_OFF = "1";

    string line;

    GameObject cautionCanvas;
    public Texture2D CursorImage;
    private Vector2 hotspot;

    public Image GazeViewBtn;

    string smothing_data;

    void Start()
    {
        X_Push = false;

        if (CursorImage != null)
        {
            // The cursor image is drawn in software with its hotspot 64 pixels in from each edge.
            Vector2 hotSpot = new Vector2(64f, 64f);
            Cursor.SetCursor(CursorImage, hotSpot, CursorMode.ForceSoftware);
        }


        if (awaker == null)
        {
            awaker = this.gameObject;
            DontDestroyOnLoad(awaker);

            if (cmdprocess == null)
            {
                cmdprocess = new Process();
                // The helper path is resolved from the parent folder of the game's data folder.
                cmdprocess.StartInfo.FileName = Application.dataPath + "/../EyeMoTMouse\\EyeMoTMouse.exe";
                cmdprocess.StartInfo.Arguments = "30";
                //プロセス終了検出
                cmdprocess.EnableRaisingEvents = true;
                cmdprocess.Exited += cmdprocess_Exited;  //プロセス終了時の実行コールバックを設定

                cmdprocess.StartInfo.UseShellExecute = false;                   //システムシェルを利用しない
                cmdprocess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;       //起動したウィンドウを非表示に
                cmdprocess.StartInfo.RedirectStandardOutput = true;                 //スタンダード出力をリダイレクトする 
                cmdprocess.StartInfo.RedirectStandardInput = true;                  //スタンダード入力をリダイレクトする

                cmdprocess.OutputDataReceived += OutputHandler;
                cmdprocess.Start();
                // Starts asynchronous reads that hand each output line to OutputHandler; this
                // needs RedirectStandardOutput and UseShellExecute set to false.
                cmdprocess.BeginOutputReadLine();
            }

            // The helper starts with the gaze mouse off, matching X_Push being false.
            cmdprocess.StandardInput.WriteLine("mouse_off");

        }
        else
        {

            Destroy(this.gameObject);

        }
    }

    /// <summary>
    /// Besides toggling, sets the button tint: opaque white when on, 0.8 grey at 0.8 alpha when
    /// off.
    /// </summary>
    public void GazeViewButton()
    {
        if (!X_Push)
        {
            cmdprocess.StandardInput.WriteLine("mouse_on");

            GazeViewBtn.color = new Color(1f, 1f, 1f, 1f);

            X_Push = true;
        }
        else if (X_Push)
        {
            cmdprocess.StandardInput.WriteLine("mouse_off");

            GazeViewBtn.color = new Color(0.8f, 0.8f, 0.8f, 0.8f);

            X_Push = false;
        }
    }

    /// <summary>
    /// The X key toggles the same state as the buttons but leaves the button tint unchanged.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            if (!X_Push)
            {
                cmdprocess.StandardInput.WriteLine("mouse_on");

                X_Push = true;
            }
            else if (X_Push)
            {
                cmdprocess.StandardInput.WriteLine("mouse_off");

                X_Push = false;
            }
        }

    }

    public string Smoothing_Data
    {
        get
        {
            return smothing_data;
        }
        private set
        {
            smothing_data = value;
        }
    }

    //cmdからの受け口
    void OutputHandler(object sender, DataReceivedEventArgs args)
    {
        //アウトプットウィンドウにログを出す
        if (!string.IsNullOrEmpty(args.Data))
        {
            UnityEngine.Debug.Log("args.Data: " + args.Data);
            line = args.Data.Trim();

            // The '!' test uses the untrimmed text, while the switch matches the trimmed line
            // against "0", "1" and "StartUp".
            if (!args.Data.Contains("!"))
            {
                switch (line)
                {
                    case MOUSE_ON:
                        UnityEngine.Debug.Log("Yes!");
                        break;

                    case MOUSE_OFF:
                        UnityEngine.Debug.Log("No!");
                        break;

                    case "StartUp":
                        cmdprocess.StandardInput.WriteLine("mouse_off");
                        break;
                }

            }
            else
            {
                // Trim removes '!' only from both ends, so "!12!" becomes "12".
                Smoothing_Data = args.Data.Trim(new char[] { '!' });
            }

        }
    }

    void cmdprocess_Exited(object sender, System.EventArgs e)
    {
        // Runs on another thread: whichever of this and the quit takes the process out of the
        // field first releases it.
        Interlocked.Exchange(ref cmdprocess, null)?.Dispose();
    }

    public void ClickedGazeBtn()
    {
        if (!X_Push)
        {
            cmdprocess.StandardInput.WriteLine("mouse_on");
            X_Push = true;
        }
        else if (X_Push)
        {
            cmdprocess.StandardInput.WriteLine("mouse_off");
            X_Push = false;
        }
    }

    /// <summary>
    /// Sends the value as a single line prefixed with "TotalChange:".
    /// </summary>
    public void Answer_GazeMouse_SmoothingValue(string value)
    {
        cmdprocess.StandardInput.WriteLine("TotalChange:" + value);
    }

    void OnApplicationQuit()
    {
        // Asks the helper to exit, then waits up to 3 seconds before releasing the process handle.
        // The exit handler has already released it if the helper ended before.
        var process = Interlocked.Exchange(ref cmdprocess, null);
        process?.StandardInput.WriteLine("exit");
        process?.WaitForExit(3000);
        process?.Dispose();
    }
}
