/*
 * Spawns target objects at random hiding spots when the scene starts. PosSet must run first to
 * fill the 31 fixed world positions. Set then draws positions without repeats by removing each
 * picked index from a pool. It places one target for each slot of chosenPos, so ten targets land
 * on ten different spots.
 */
using System.Collections.Generic;
using UnityEngine;

public class HiddenTargetSet : MonoBehaviour
{
    Vector3[] hidePos;
    [SerializeField] GameObject targetObject;
    /// <summary>
    /// Its length of ten sets how many targets spawn, and each slot records which hidePos index
    /// that target used.
    /// </summary>
    int[] chosenPos = new int[10];

    // Start is called before the first frame update
    void Start()
    {
        PosSet();
        Set();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Set()
    {
        // A pool holding every position index, 0 through 30.
        List<int> list = new List<int>();
        for (int i = 0; i < hidePos.Length; ++i)
        {
            list.Add(i);
        }

        // chosenPos.Length sets how many targets spawn and must not exceed hidePos.Length. Otherwise
        // the list empties and list[index] throws.
        for (int i = 0; i < chosenPos.Length; ++i)
        {
            // The int overload of Random.Range excludes its upper bound, so index is always valid
            // for the shrinking list. For example, it is 0–30 with 31 entries left and 0–21 with
            // 22 left.
            int index = Random.Range(0, list.Count);
            chosenPos[i] = list[index];
            Instantiate(targetObject, hidePos[chosenPos[i]], Quaternion.identity);
            // Removing the drawn entry stops later picks from repeating a spot. After the first
            // removal, later entries shift down, so a list slot and the value stored in it no
            // longer match.
            list.RemoveAt(index);
        }
    }

    void PosSet()
    {
        // The array size must match the entries assigned below, so adding a spot means raising
        // this size as well.
        hidePos = new Vector3[31];
        hidePos[0] = new Vector3(28.3f, 1.5f, 11.1f);
        hidePos[1] = new Vector3(22.2f, 1.5f, 13.9f);
        hidePos[2] = new Vector3(20.6f, 7.8f, 22.9f);
        hidePos[3] = new Vector3(28.6f, 0.4f, 0.79f);
        hidePos[4] = new Vector3(45.55f, 10.9f, 3.28f);
        hidePos[5] = new Vector3(37.5f, 6.86f, -15.12f);
        hidePos[6] = new Vector3(14.3f, 10.1f, -23.95f);
        hidePos[7] = new Vector3(29.3f, -0.8f, -14.5f);
        hidePos[8] = new Vector3(26.53f, -0.8f, -17.52f);
        hidePos[9] = new Vector3(20.8f, -0.8f, -18.23f);
        hidePos[10] = new Vector3(11.86f, -2.36f, -11.96f);
        hidePos[11] = new Vector3(-12.57f, 0.49f, -20.8f);
        hidePos[12] = new Vector3(-18.45f, 2.01f, -19.09f);
        hidePos[13] = new Vector3(-16.31f, 2.01f, -9.86f);
        hidePos[14] = new Vector3(-20.25f, -0.44f, 3.09f);
        hidePos[15] = new Vector3(-16.45f, -0.44f, 7.51f);
        hidePos[16] = new Vector3(-12.33f, -0.44f, 9.95f);
        hidePos[17] = new Vector3(-13.86f, 0.6f, 17.2f);
        hidePos[18] = new Vector3(-14.5f, 2.3f, 24.8f);
        hidePos[19] = new Vector3(-12f,   1.5f,  28.37f);
        hidePos[20] = new Vector3(10.27f, -0.68f, 31.16f);
        hidePos[21] = new Vector3(29.12f, 1.5f, 6.41f);
        hidePos[22] = new Vector3(5.9f, -0.68f, 30.7f);
        hidePos[23] = new Vector3(-7.71f, 8.18f, -28.47f);
        hidePos[24] = new Vector3(-37.55f, 11.59f, -17.62f);
        hidePos[25] = new Vector3(-36.27f, 6.7f, 1.62f);
        hidePos[26] = new Vector3(-26.73f, 7.97f, 16.65f);
        hidePos[27] = new Vector3(-11.47f, 11.34f, 44.48f);
        hidePos[28] = new Vector3(7.72f, 6.55f, 38.7f);
        hidePos[29] = new Vector3(-5.6f, -0.75f, 22.51f);
        hidePos[30] = new Vector3(11.31f, -2.71f, 12.03f);

    }
}
