using UnityEngine;
using PathologicalGames;

/// <summary>
/// 道路基类
/// </summary>
public abstract class RoadBase : MonoBehaviour
{
    /// <summary> 道路类型 </summary>
    [HideInInspector]
    public RoadType roadType;
    /// <summary> 场景类型 </summary>
    [HideInInspector]
    public SceneType sceneType;
	/// <summary> 所属道路组 </summary>
    [HideInInspector]
    public string roadGroup;

    /// <summary>
    /// 初始化路面
    /// </summary>
	/// <param name="roadType">路面类型</param>
	/// <param name="roadGroup">所属路面组</param>
	/// <param name="isOpen">是否开启路面装饰物</param>
    public abstract void Init(RoadType roadType, string roadGroup, bool isOpen);

    /// <summary>
    /// 回收路面
    /// </summary>
    public abstract void Reset();
}
