/*
 * A Text that shows the current language's text for KeyString, and shows it again whenever the
 * language changes while it is enabled.
 */
using UnityEngine.UI;

public class LocalizationText : Text
{
    public string keyString;

    public string KeyString
    {
        get { return keyString; }
        set
        {
            keyString = value;
            OnLocalize();
        }
    }

    void OnEnable()
    {
        LocalizationManager.OnLocalize += OnLocalize;
        OnLocalize();
    }

    void OnDisable()
    {
        LocalizationManager.OnLocalize -= OnLocalize;
    }

    void OnLocalize()
    {
        if (!string.IsNullOrEmpty(keyString))
        {
            text = Localization.Get(keyString);
        }
    }
}
