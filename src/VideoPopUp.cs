/*
 * Fading pop-up that plays a named video clip with a title and a note. It forwards its button
 * press to the handlers subscribed to ButtonAction.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Video;

public class VideoPopUp : FadableCanvas
{
    [SerializeField] TextMeshProUGUI title;
    [SerializeField] TextMeshProUGUI note;
    [SerializeField] List<videoItem> videoItems;

    VideoPlayer videoPlayer;
    [Serializable]
    public class videoItem
    {
        public string name;
        public VideoClip videoClip;
    }

    public Action ButtonAction;

    public static VideoPopUp singelton;
    // Start is called before the first frame update
    void Start()
    {
        // This is set in Start rather than Awake, so singelton is null until this Start has run.
        singelton = this;
        videoPlayer = GetComponent<VideoPlayer>();
        videoPlayer.clip = null;
    }

    public void SetVideo(string name,string titleText = "",string noteText = "")
    {
        videoPlayer.clip = null;
        videoPlayer.clip = videoItems.Find(v => v.name == name).videoClip;
        title.text = titleText;
        note.text = noteText;
    }
    public override void Show()
    {
        base.Show();
        videoPlayer.Play();
    }
    public override void Hide()
    {
        base.Hide();
        // base.Hide has already run, so any exception from Stop, such as one thrown before
        // videoPlayer is assigned, is discarded.
        try
        {
            videoPlayer.Stop();
        }
        catch { }
    }

    public void CallAction()
    {
        ButtonAction();
    }
}
