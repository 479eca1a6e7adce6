/*
 * In Awake, builds a table of ten spawn points. It then picks Hide_Count different points at
 * random, gives each a random height, and places a randomly chosen prefab from targetObjects at
 * each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;



public class VisibleTargetSet : MonoBehaviour
{
    // 非表示のポイント
    Vector3[] hidePos;
    int[] chosenPos;//被った数字があるかチェック
    [SerializeField] public int Hide_Count;


    [SerializeField]
    public GameObject[] targetObjects = new GameObject[4];

    private void Awake()
    {
        // chosenPos must exist before Set writes into it. Hide_Count must not exceed the ten spawn
        // points, since each pick removes one candidate.
        chosenPos = new int[Hide_Count];
        PosSet();
        Set();


    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Set()
    {
        List<int> list = new List<int>();

        for (int i = 0; i < hidePos.Length; i++)
        {
            list.Add(i);
        }
        for (int i = 0; i < Hide_Count; i++)
        {
            int index = Random.Range(0, list.Count);
            chosenPos[i] = list[index];

            // The int overload of Random.Range excludes the upper bound, so y is an integer from
            // -3 to 2. It is written back into hidePos.
            hidePos[chosenPos[i]].y = Random.Range(-3, 3);
            // Prefab choices are independent, so the same prefab can appear at several points.
            int prefabIndex = Random.Range(0, targetObjects.Length);
            Instantiate(targetObjects[prefabIndex], hidePos[chosenPos[i]], Quaternion.identity);

            // Removing the index prevents repeats. For example, with list 0..9, index 3 takes
            // point 3 and leaves nine candidates {0,1,2,4,…,9} for the next pick.
            list.RemoveAt(index);
        }

    }

    void PosSet()
    {
        hidePos = new Vector3[10];
        hidePos[0] = new Vector3(0f, 0, -8f);
        hidePos[1] = new Vector3(4.5f, 0, -4.5f);
        hidePos[2] = new Vector3(9.2f, 0, 3.6f);
        hidePos[3] = new Vector3(4.1f, 0, 7.7f);
        hidePos[4] = new Vector3(-3.3f, 0, 11);
        hidePos[5] = new Vector3(-6.6f, 0, 5.5f);
        hidePos[6] = new Vector3(-6.5f, 0, 1.2f);
        hidePos[7] = new Vector3(-5.5f, 0, -3f);
        hidePos[8] = new Vector3(-2f, 0, -5.5f);
        hidePos[9] = new Vector3(8.7f, 0, -1f);

    }
}
