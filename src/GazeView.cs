using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Records where the gaze cursor is on every frame of the run; after the clear it shows those points
/// as a heat map and replays them as a line, one point a frame.
/// </summary>
public class GazeView : MonoBehaviour
{
    // The clear canvas is inactive during the run, so the heat map and the line are set here.
    [SerializeField] RawImage heatMap;
    [SerializeField] LineRenderer line;
    // Side of a heat map cell in screen pixels.
    [SerializeField] int cellSize = 40;

    // How many points of the line have been replayed.
    public int countstop;

    List<Vector3> gazePoints = new List<Vector3>();
    ClearManager clearManager;

    void Start()
    {
        clearManager = FindObjectOfType<ClearManager>();
    }

    void Update()
    {
        if (clearManager.First)
        {
            gazePoints.Add(Input.mousePosition);
        }
        else if (line.gameObject.activeInHierarchy && countstop < gazePoints.Count)
        {
            line.positionCount = countstop + 1;
            line.SetPosition(countstop, gazePoints[countstop]);
            countstop++;
        }
    }

    public void HeatMapCrateing()
    {
        // Each cell counts the points that fell in it; the fullest cell is opaque red.
        int[,] counts = new int[Screen.width / cellSize + 1, Screen.height / cellSize + 1];
        int max = 1;
        foreach (Vector3 point in gazePoints)
        {
            int x = (int)Mathf.Clamp(point.x / cellSize, 0, counts.GetLength(0) - 1);
            int y = (int)Mathf.Clamp(point.y / cellSize, 0, counts.GetLength(1) - 1);
            counts[x, y]++;
            max = Mathf.Max(max, counts[x, y]);
        }

        Texture2D texture = new Texture2D(counts.GetLength(0), counts.GetLength(1));
        for (int x = 0; x < texture.width; x++)
        {
            for (int y = 0; y < texture.height; y++)
            {
                texture.SetPixel(x, y, new Color(1, 0, 0, (float)counts[x, y] / max));
            }
        }
        texture.Apply();
        heatMap.texture = texture;
        heatMap.gameObject.SetActive(true);

        line.positionCount = 0;
        countstop = 0;
        line.gameObject.SetActive(true);
    }
}
