using TMPro;
using UnityEngine;

public class SetVersion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        var text = GetComponent<TextMeshProUGUI>();
        // Replaces the [VERSION] placeholder, e.g. version 1.2 becomes "V1.2".
        text.text = text.text.Replace("[VERSION]","V"+Application.version);
    }


}
