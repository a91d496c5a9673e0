using UnityEngine;

/// <summary>
/// ソーティングレイヤー名を選ぶための属性。インスペクタでの表示はUnityエディタ側で行います
/// </summary>
public class SortingLayerAttribute : PropertyAttribute
{
}
