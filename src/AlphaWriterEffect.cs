/*
 * Reveals a UI Text's content a few characters at a time. Start stores the text and blanks it, and
 * each Update works out how many characters to show as charsPerSecond × elapsed time. The
 * remainder is wrapped in a fully transparent color tag, so the hidden characters still take their
 * place in the layout. Once the count reaches the text length, OnFinish shows the full text,
 * stops, and invokes myEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Text字体淡入效果
/// </summary>
[RequireComponent(typeof(Text))]
[AddComponentMenu("AlphaWriter Effect")]
public class AlphaWriterEffect : MonoBehaviour
{
    public UnityEngine.Events.UnityEvent myEvent;
    public int charsPerSecond;
    private bool isActive;
    private float timer;
    private string words;
    private Text mText;


    void Start()
    {
        if(myEvent == null)
        {
            myEvent = new UnityEngine.Events.UnityEvent();
        }
        mText = GetComponent<Text> ();
        if (mText == null) {
            return;
        }

        words = mText.text;
        mText.text = string.Empty;

        timer = 0;
        isActive = true;
        // Clamped to at least 1, so a zero or negative inspector value still moves the reveal
        // forward.
        charsPerSecond = Mathf.Max (1, charsPerSecond);
    }

    void ReloadText()
    {
        mText = GetComponent<Text> ();
        words = mText.text;
    }

    void OnEnable()
    {
        timer = 0;
        isActive = true;
    }

    public void OnStart()
    {
        ReloadText ();
        isActive = true;
    }

    void OnStartWriter()
    {
        if (isActive) {
            // Example: at 20 characters per second and a timer of 0.26, nextChar is 5, so five
            // characters are visible and the rest are transparent.
            int nextChar = (int)(charsPerSecond * timer);
            if (nextChar >= words.Length) {
                OnFinish ();
                return;
            }

            mText.text = string.Format ("{0}<color=#00000000>{1}</color>", words.Substring (0, nextChar), words.Substring (nextChar));

            // The timer advances after drawing, so the first active frame shows no characters.
            timer += Time.deltaTime;
        }
    }

    void OnFinish()
    {
        isActive = false;
        timer = 0;

        mText.text = words;

        try {
            // Exceptions thrown by listeners are caught and logged, so they do not escape Update.
            myEvent.Invoke();
        } catch(Exception ex){
            Log.Logic("TypeWriterEffect EventCallBack:{0}", ex.ToString());
        }
    }


    void Update()
    {
        OnStartWriter ();
    }
}
