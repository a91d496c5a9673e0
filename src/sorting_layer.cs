/*
 * Applies a sorting layer name and order to every Renderer on this object, including in edit mode.
 * Awake and OnValidate pass the serialized fields through the property setters, so edits in the
 * Inspector take effect at once. Setting either property from code also updates the field and all
 * Renderers.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Renderer))]
public class sorting_layer : MonoBehaviour
{

    [SerializeField]
    private int orderInLayer;
    private Renderer _renderer;

    [SortingLayer]
    [SerializeField]
    private string layerName = "Default";

    /// <summary>
    /// プロパティを使用する場合はアタッチした最初のタイミングで変更反映する。
    /// </summary>
    void Awake()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    /// <summary>
    /// インスペクタでの編集を検知したときにプロパティを適応する
    /// </summary>
    void OnValidate()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    /// <summary>
    /// レイヤー変更プロパティ
    /// </summary>
    public string LayerName
    {
        get
        {
            return layerName;
        }
        set
        {
            layerName = value;
            // RequireComponent ensures at least one Renderer, and every Renderer on the object
            // gets the same layer.
            foreach (var r in GetComponents<Renderer>())
            {
                r.sortingLayerName = layerName;
            }
        }
    }

    /// <summary>
    /// 並びの順番変更プロパティ
    /// </summary>
    public int OrderInLayer
    {
        get
        {
            return orderInLayer;
        }
        set
        {
            orderInLayer = value;
            foreach (var r in GetComponents<Renderer>())
            {
                r.sortingOrder = orderInLayer;
            }
        }
    }

}
