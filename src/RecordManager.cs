/*
 * Keeps the previous clear time for each mode in SaveGame storage. Start loads it using the active
 * scene's name. Differencial_Calculation shows the signed gap to the new time and stores the new
 * time for the next run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

public class RecordManager : MonoBehaviour
{
    [SerializeField] Text differenceText;
    public float DifferenceSeconds { get; private set; }
    public float last_time { get; private set; }
    string now_scene;


    // Start is called before the first frame update
    void Start()
    {
        now_scene = SceneManager.GetActiveScene().name;
        // In scenes other than NomalMode and DarknessMode nothing is loaded, and last_time stays
        // 0.
        switch (now_scene)
        {
            case "NomalMode":
                last_time = SaveGame.Load<float>("NomalMode_LastTime");
                break;
            case "DarknessMode":
                last_time = SaveGame.Load<float>("DarknessMode_LastTime");
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //時間の差を計算する関数
    public void Differencial_Calculation(float last_time,float now_time)
    {
        float differ = now_time - last_time;
        DifferenceSeconds = differ;
        // Only positive gaps get an explicit plus, while negative values carry their own minus.
        // For example, 42.3 against a previous 45.0 shows -2.7s, and a zero gap shows 0.0s.
        if (differ > 0)
        {
            differenceText.text = "+" + differ.ToString("n1") + "s";
        }
        else
        {
            differenceText.text = differ.ToString("n1") + "s";
        }
        // The key comes from the scene name read in Start. If Start has not run, now_scene is
        // null, no case matches and nothing is saved.
        switch (now_scene)
        {
            case "NomalMode":
                SaveGame.Save<float>("NomalMode_LastTime", now_time);
                break;
            case "DarknessMode":
                SaveGame.Save<float>("DarknessMode_LastTime", now_time);
                break;
        }
    }
}
