/*
 * Turns the mouse's offset from an on-screen crosshair into camera movement and tracks when a
 * level is cleared. Each Update counts objects tagged Target, calls ClearManager.Clear when none
 * remain and its First flag is set, then recomputes the offset and speeds; FixedUpdate applies
 * them through two CameraController components, one on the camera and one on its parent. The arrow
 * keys step the sensitivity factor, which is clamped, saved and shown.
 */
using UnityEngine;
using BayatGames.SaveGameFree;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    GameObject MainCamera;
    [SerializeField]
    bool DoScreenOperation;

    public float standardization_function { get; private set; }

    CameraController cameraController;
    CameraController parentController;

    float speed_X;
    float speed_Y;

    public bool IsRightMove { get; private set; }
    public bool IsLeftMove { get; private set; }

    [SerializeField]
    Sensitivity_Text sensitivity_Text;

    Vector3 cursorPos;
    public Vector3 senterPos;

    [SerializeField]
    GameObject zyuzi;

    public int SetTargetValue;
    public int NoFoundBallCount;

    ClearManager clearManager;

    void Start()
    {
        Cursor.visible = false;
        // Falls back to 1/1000 when no value has been saved.
        standardization_function = SaveGame.Load<float>("standardization_function", 1 / 1000f);

        cameraController = MainCamera.GetComponent<CameraController>();
        parentController = MainCamera.transform.parent.GetComponent<CameraController>();

        // Integer division: a 1920x1080 screen gives (960, 540).
        senterPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        zyuzi.transform.position = senterPos;

        SetTargetValue = GameObject.FindGameObjectsWithTag("Target").Length;
    }

    void Update()
    {
        NoFoundBallCount = GameObject.FindGameObjectsWithTag("Target").Length;
        if(NoFoundBallCount == 0)
        {
            clearManager = FindObjectOfType<ClearManager>();
            if (clearManager.First)
            {
                clearManager.Clear();
            }
        }

        senterPos = zyuzi.transform.position;
        cursorPos = Input.mousePosition;
        // Offset from the crosshair: mouse at (1100, 540) with the crosshair at (960, 540) gives
        // (140, 0), so speed_X = 140 * 0.001 = 0.14.
        cursorPos = new Vector3(cursorPos.x - senterPos.x,
                                    cursorPos.y - senterPos.y);
        speed_X = cursorPos.x * standardization_function;
        speed_Y = cursorPos.y * standardization_function;

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            sensitivity_operation(-0.0001f);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            sensitivity_operation(0.0001f);
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            Cursor.visible = !Cursor.visible;
        }
    }

    void FixedUpdate()
    {
        ScreenOperation();
    }

    void ScreenOperation()
    {
        // Offsets within 30 pixels of the crosshair cause no movement. Vertical speed is negated
        // for the camera; horizontal speed goes unchanged to the parent, so LeftMove receives
        // positive values and RightMove negative ones.
        if (DoScreenOperation)
        {
            if (cursorPos.y >= 30)
            {
                cameraController.AboveMove(-speed_Y);
            }

            if (cursorPos.y <= -30)
            {
                cameraController.UnderMove(-speed_Y);
            }

            if (cursorPos.x >= 30)
            {
                parentController.LeftMove(speed_X);
                IsLeftMove = true;
            }
            else
            {
                IsLeftMove = false;
            }

            if (cursorPos.x <= -30)
            {
                parentController.RightMove(speed_X);
                IsRightMove = true;
            }
            else
            {
                IsRightMove = false;
            }
        }
    }

    void sensitivity_operation(float value)
    {
        standardization_function += value;
        // Keeps the factor between 0.0001 and 0.0015; from 0.001 one right-arrow press gives
        // 0.0011.
        standardization_function = Mathf.Clamp(standardization_function, 0.0001f, 0.0015f);
        SaveGame.Save<float>("standardization_function", standardization_function);
        sensitivity_Text.TextChange(standardization_function);
    }
}
