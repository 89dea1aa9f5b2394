/*
 * Caches this GameObject's TextMeshProUGUI in Awake. UIManager.SetText calls the overridable Write
 * to replace its text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TextElement : MonoBehaviour
{
    [SerializeField] bool hideFirstWord;
    protected TextMeshProUGUI Text;
    private void Awake()
    {
        Text = GetComponent<TextMeshProUGUI>();
    }
    void Start()
    {

    }

    public virtual void Write(string text)
    {
        Text.text = text;
    }


}
