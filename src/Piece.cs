/*
 * Controls the player's ball: it reports a fall once it strays fallDistance from the level, plays
 * colour blinks and alert pulses, and can be hidden and shown by switching its sprite, light and
 * physics. Crush hides the piece, forces an alert pulse, waits crushDelay seconds and reports a
 * loss to the level. Alerts and crushes only start between Begin and Reset, while allowAlert is
 * set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Piece : MonoBehaviour
{
    public bool allowAlert;

    [SerializeField]
    Level level;
    [SerializeField]
    DefaultLevelRule defaultLevelRule;
    [SerializeField]
    Pulse pulse;

    [SerializeField]
    float fallDistance = 50;
    [SerializeField]
    float blinkSpeed = .2f;
    [SerializeField]
    float crushDelay = 2;

    Light light;
    SpriteRenderer sprite;
    Color mainSprtColor;
    Color mainLightColor;
    bool isHidden;
    Rigidbody2D rb;
    SoundPlayer.AudioItem point;
    SoundPlayer.AudioItem alarm;
    PieceSound pieceSound;

    Coroutine alert_coroutine;
    Coroutine cursh_coroutine;

    void Start()
    {
        pieceSound = GetComponent<PieceSound>();
        rb = GetComponent<Rigidbody2D>();
        light = GetComponent<Light>();
        sprite = GetComponent<SpriteRenderer>();
        // The initial colours are stored so Show and Blink can restore them after Hide or a blink.
        mainSprtColor = sprite.color;
        mainLightColor = light.color;

        point = SoundPlayer.singelton.Sound("point");
    }

    void Update()
    {
        // This is checked every frame in world space, so Fall is called on each frame the piece
        // stays beyond the distance.
        if (Vector2.Distance(transform.position, level.transform.position) > fallDistance)
        {
            defaultLevelRule.Fall();
        }
    }

    public void Begin()
    {
        allowAlert = true;
        pieceSound.active = true;
    }

    public void Reset()
    {
        allowAlert = false;
        pieceSound.active = false;
    }

    public void Blink(Color color)
    {
        StartCoroutine(Blink_Cor(color));
    }

    IEnumerator Blink_Cor(Color color)
    {
        point.Play();
        float handle = 0;

        // handle climbs by blinkSpeed per second, so with 0.2 the colour fades back over five
        // seconds; Color.Lerp clamps, so the last step lands on the stored colours.
        while (handle < 1)
        {
            handle += Time.deltaTime * blinkSpeed;

            light.color = Color.Lerp(color, mainLightColor, handle);

            sprite.color = Color.Lerp(color, mainSprtColor, handle);

            yield return new WaitForEndOfFrame();
        }
    }

    public void StartAlert(float speed, Color color)
    {
        if (!allowAlert) { return; }

        // StartAlert does nothing while a pulse is running, whereas DoAlert restarts it.
        if(alert_coroutine == null)
        {
            alert_coroutine = StartCoroutine(StartAlert_Cor(speed, color));
        }
    }

    public void DoAlert(float speed, Color color)
    {
        if (alert_coroutine != null) { StopCoroutine(alert_coroutine); }
        alert_coroutine = StartCoroutine(StartAlert_Cor(speed, color));
    }

    IEnumerator StartAlert_Cor(float speed, Color color)
    {
        float handle = 0;
        pulse.SetColor(color);
        if (alarm == null) { alarm = SoundPlayer.singelton.Sound("alarm"); }
        alarm.Play();

        while (handle < 1)
        {
            handle += Time.deltaTime * speed;

            pulse.SetWave(handle);

            yield return new WaitForEndOfFrame();
        }
        // Clearing the handle at the end lets StartAlert begin a new pulse later.
        if (alert_coroutine != null) {
            StopCoroutine(alert_coroutine);
            alert_coroutine = null;
        }
    }

    public void Hide()
    {
        if (isHidden) { return; }
        isHidden = true;
        sprite.color = Color.clear;
        light.color = Color.clear;
        rb.simulated = false;
    }
    public void Show()
    {
        if (!isHidden) { return; }
        isHidden = false;
        sprite.color = mainSprtColor;
        light.color = mainLightColor;
        rb.simulated = true;
    }

    public void Crush(float speed, Color waveColor)
    {
        if (!allowAlert) { return; }
        // Only one crush runs at a time.
        if (cursh_coroutine != null) { return; }

        cursh_coroutine = StartCoroutine(Crush_Cor(speed, waveColor));
    }

    IEnumerator Crush_Cor(float speed, Color waveColor)
    {
        Hide();

        DoAlert(speed, waveColor);

        // Counts down crushDelay in frame time before the loss is reported.
        float time = crushDelay;

        while (time > 0)
        {
            time -= Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        level.LostLevel("The ball have been Crushed");
        StopCoroutine(cursh_coroutine);
        cursh_coroutine = null;
    }
}
