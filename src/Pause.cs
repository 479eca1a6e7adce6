using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//クリア後視線図を操作するクラス
public class Pause : MonoBehaviour, IPointerClickHandler
{
    // 再生のアイコンに使うスプライト
    [SerializeField] Sprite PlayImage;
    // 停止のアイコンにつかうスプライト
    [SerializeField] Sprite PauseImage;
    /// <summary>
    /// Starts false, so the first click shows PauseImage and builds the heat map.
    /// </summary>
    bool heatMapDisPlay;
    // 視線図が再生・停止されているか
    bool HeatMapDisPlay
    {
        get { return heatMapDisPlay; }
        set
        {
            heatMapDisPlay = value;
            // 今が再生状態なら停止アイコンに、停止状態なら再生アイコンにする
            if (heatMapDisPlay)
            {
                GetComponent<Image>().sprite = PauseImage;
                // Turning the display on rebuilds the heat map through GazeView.
                GV.HeatMapCrateing();
            }
            else
            {
                GetComponent<Image>().sprite = PlayImage;
                HeatMap.SetActive(false);
                Line.SetActive(false);
                GV.countstop = 0;
            }
        }
    }

    GameObject HeatMap, Line;
    GazeView GV;
    // Start is called before the first frame update
    void Start()
    {
        // 視線図と軌跡の取得
        GameObject heatMapParent = GameObject.FindGameObjectWithTag("HeatMap");
        // The first child of the HeatMap-tagged object must be the heat map, and the second the
        // line.
        HeatMap = heatMapParent.transform.GetChild(0).gameObject;
        Line = heatMapParent.transform.GetChild(1).gameObject;

        GV = FindObjectOfType<GazeView>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // アイコン、挙動を切り替える
        HeatMapDisPlay = !HeatMapDisPlay;
    }
}
