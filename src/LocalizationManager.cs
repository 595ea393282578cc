/*
 * Holds a static localization callback and a helper that gives a LocalizationText a dark grey
 * colour, a 160 by 30 size and the UI layer.
 */
using UnityEngine;

public class LocalizationManager {
    //外部想要获取数据，只需要绑定OnLocalize.
    public static GameVoidDelegate OnLocalize;
    public const string kUILayerName = "UI";
    public delegate void GameVoidDelegate();
    //简化初始化方法
    public static void InitValue(LocalizationText txt) {
        txt.color = new Color(0x32 / 255f, 0x32 / 255f, 0x32 / 255f);
        txt.GetComponent<RectTransform>().sizeDelta = new Vector2(160, 30);
        txt.gameObject.layer = LayerMask.NameToLayer(kUILayerName);
    }
}
