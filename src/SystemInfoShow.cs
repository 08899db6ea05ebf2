/*
 * Draws a debug overlay of the device's hardware and graphics capabilities with the immediate-mode
 * GUI.
 */
using UnityEngine;

public class SystemInfoShow : MonoBehaviour {

    public SystemInfoShow()
    {
    }

    /// <summary>
    /// OnGUI runs every GUI event, so the values are read again each time. The twelve labels are
    /// stacked 30 px apart in 500×50 rects from the top-left corner.
    /// </summary>
    private void OnGUI()
    {
        // SystemInfo reports graphicsMemorySize and systemMemorySize in megabytes.
        GUI.Label(new Rect(0f, 0f, 500f, 50f), "显存 : " + SystemInfo.graphicsMemorySize);
        GUI.Label(new Rect(0f, 30f, 500f, 50f), "着色器性能级别 : " + SystemInfo.graphicsShaderLevel);
        GUI.Label(new Rect(0f, 60f, 500f, 50f), "内存 : " + SystemInfo.systemMemorySize);
        GUI.Label(new Rect(0f, 90f, 500f, 50f), "显卡像素填充率 : " + SystemInfo.graphicsPixelFillrate);
        GUI.Label(new Rect(0f, 120f, 500f, 50f), "处理器的类型 : " + SystemInfo.processorType);
        GUI.Label(new Rect(0f, 150f, 500f, 50f), "处理器的数量 : " + SystemInfo.processorCount);
        GUI.Label(new Rect(0f, 180f, 500f, 50f), "操作系统 : " + SystemInfo.operatingSystem);
        GUI.Label(new Rect(0f, 210f, 500f, 50f), "显卡支持图像后期处理效果 : " + SystemInfo.supportsImageEffects);
        GUI.Label(new Rect(0f, 240f, 500f, 50f), "设备的模型 : " + SystemInfo.deviceModel);
        GUI.Label(new Rect(0f, 270f, 500f, 50f), "图像API级别 : " + SystemInfo.graphicsDeviceVersion);
        GUI.Label(new Rect(0f, 300f, 500f, 50f), "缓冲区是否支持 : " + SystemInfo.supportsStencil);
        GUI.Label(new Rect(0f, 330f, 500f, 50f), "是否支持3D绘图 : " + SystemInfo.supports3DTextures);
    }

}
