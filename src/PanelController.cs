/*
 * Update turns the current sensor strength into a value from 0 to 1. A coroutine started in Start
 * copies that value into the material's red channel every frame. A strength of 0 or below holds
 * red at 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Materialの赤成分を操作してパネルを点滅させる
public class PanelController : MonoBehaviour
{
    private float alphe_Sin; //点滅用の係数
    private Renderer _renderer; //Rendererの代入


    // Start is called before the first frame update
    void Start()
    {
        _renderer = GetComponent<Renderer>(); //Renderer
        StartCoroutine(ColorCoroutine()); //コルーチン
        alphe_Sin = 0;
        // sensor is assigned after the coroutine starts. The coroutine reads only alphe_Sin, and
        // Update, which needs sensor, runs after Start.
        sensor = FindObjectOfType<SensorController>();
    }
    SensorController sensor;


    void Update()
    {
        // The period is 4/SensorStrenge seconds. With strength 2, sin(PI·Time.time) repeats every
        // 2 s, and the /2 + 0.5 maps -1..1 onto 0..1.
        alphe_Sin = Mathf.Sin(Mathf.PI * sensor.SensorStrenge * Time.time/2)/2 + 0.5f; //センサーの強さに応じた周期で0～1を往復
        if (sensor.SensorStrenge <= 0) alphe_Sin = 0;

    }
    //Color値（色のオブジェクト）の数値を入れてあげる


    IEnumerator ColorCoroutine() //コルーチンの処理を書く
    {
        while (true)
        {
            Color _color = _renderer.material.color;
            _color.r = alphe_Sin;
            _renderer.material.color = _color; // マテリアルカラーにColor値を代入する
            yield return null;
        }
    }
}
