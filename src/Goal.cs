/*
 * Moves the goal between wave positions and reports hits by the piece to the level rule. Each move
 * runs as a coroutine: it turns physics off, fades the light and the material's _Border value to
 * 0, jumps to the new transform, then fades both back up before turning physics on again. ShowGoal
 * only fades in and HideGoal only fades out. The moving flag and disabled simulation keep hits
 * from counting during these changes.
 */
using System.Collections;
using UnityEngine;

public class Goal : MonoBehaviour
{
    [SerializeField]
    private DefaultLevelRule levelRule;
    [SerializeField]
    private GameObject trigger;
    [SerializeField]
    float goalCutSpeed=1f;
    [SerializeField]
    float lightIntencity = 1.22f;
    [SerializeField]
    private float impactForce = 15;
    [SerializeField]
    private Color impactColor = Color.yellow;

    [SerializeField]
    private Renderer goalRend;
    private  Rigidbody2D rb;
    bool moving;

     Light light;
    // Start is called before the first frame update
    void Start()
    {
        light = GetComponentInChildren<Light>();
        goalRend = trigger.GetComponent<Renderer>();
        // sharedMaterial changes the material asset itself, so every renderer using that material
        // sees the same _Border value.
        goalRend.sharedMaterial.SetFloat("_Border", 0);
        rb = GetComponent<Rigidbody2D>();

        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision2D)
    {
        if (collision2D.gameObject.layer == LayerMask.NameToLayer("Piece") && !moving)
        {
            levelRule.GoalAchived();
            // The impulse pushes the piece away from the goal centre and grows with distance: an
            // offset of (0.5, 0) with impactForce 15 gives (7.5, 0).
            collision2D.rigidbody.AddForce((collision2D.transform.position - transform.position) * impactForce,ForceMode2D.Impulse);
            collision2D.transform.GetComponent<Piece>().Blink(impactColor);
        }
    }

    public void SetEnable(bool enable)
    {
        trigger.SetActive(enable);
    }

    void SetTransform(Vector3 position , Vector3 rotation,Vector3 scale)
    {
        transform.localPosition = position;
        transform.localRotation = Quaternion.Euler(rotation);
        transform.localScale = scale;
    }

    public void Move(Vector3 position, Vector3 rotation, Vector3 scale)
    {
        StartCoroutine(Move_Cor(position, rotation, scale));
    }

    IEnumerator Move_Cor(Vector3 position, Vector3 rotation, Vector3 scale)
    {
        moving = true;
        rb.simulated = false;
        float handle = 0f;
        float border = 1;
        
        while (handle < 1)
        {
            handle += Time.deltaTime*goalCutSpeed;
            light.intensity = Mathf.Lerp(light.intensity, 0, handle);
            // handle grows each frame and serves as the Lerp fraction, so the remaining gap closes
            // faster and faster, and the value lands exactly on 0 on the pass where handle reaches
            // 1. At goalCutSpeed 1, each half of the move takes about one second.
            border = Mathf.Lerp(border, 0, handle);
            goalRend.sharedMaterial.SetFloat("_Border", border);
            yield return new WaitForEndOfFrame();
        }

        SetTransform(position, rotation, scale);
        handle = 0;
        while (handle < 1)
        {
            handle += Time.deltaTime*goalCutSpeed;
            light.intensity = Mathf.Lerp(light.intensity, lightIntencity, handle);
            border = Mathf.Lerp(border, 1, handle);
            goalRend.sharedMaterial.SetFloat("_Border", border);
            yield return new WaitForEndOfFrame();
        }
        moving = false;
        rb.simulated = true;
    }

    public void ShowGoal(Vector3 position, Vector3 rotation, Vector3 scale)
    {
        StartCoroutine(ShowGoal_Cor(position, rotation, scale));
    }

    IEnumerator ShowGoal_Cor(Vector3 position, Vector3 rotation, Vector3 scale)
    {
        rb.simulated = false;
        moving = true;
        float handle = 0f;
        float border = 0;
        SetTransform(position, rotation, scale);
        handle = 0;
        while (handle < 1)
        {
            // This fade-in ignores goalCutSpeed and always takes about one second.
            handle += Time.deltaTime;
            light.intensity = Mathf.Lerp(light.intensity, lightIntencity, handle);
            border = Mathf.Lerp(border, 1, handle);
            goalRend.sharedMaterial.SetFloat("_Border", border);
            yield return new WaitForEndOfFrame();
        }
        moving = false;
        rb.simulated = true;
    }

    public void HideGoal()
    {
        StartCoroutine(HideGoal_Cor());
    }

    IEnumerator HideGoal_Cor()
    {
        moving = true;
        rb.simulated = false;
        float handle = 0f;
        float border = 1;

        // Unlike Move, hiding leaves moving true and simulation off, so the goal takes no hits
        // until ShowGoal or Move runs again.
        while (handle < 1)
        {
            handle += Time.deltaTime*goalCutSpeed;
            light.intensity = Mathf.Lerp(light.intensity, 0, handle);
            border = Mathf.Lerp(border, 0, handle);
            goalRend.sharedMaterial.SetFloat("_Border", border);
            yield return new WaitForEndOfFrame();
        }
    }
}
