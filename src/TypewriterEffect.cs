/*
 * Reveals a label's text bit by bit over real time, optionally fading each new piece in through
 * alpha tags, while a typing sound plays. OnEnable or ResetToBeginning arms the effect, and the
 * next Update takes a copy of the label's current text. Each frame then advances a reveal offset
 * for as long as the scheduled next-character time has passed, adding pauses after newlines and
 * sentence-ending punctuation. Once all the text is revealed, it waits dealyAfterCompletion
 * seconds, restores the full text, runs onFinished with current pointing at this instance, and
 * stops the sound. Finish skips straight to that end state.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// UILabel's text will slide in from left to right.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Typewriter Effect")]
[RequireComponent(typeof(UILabel))]
public class TypewriterEffect : MonoBehaviour
{
	/// <summary>
	/// Set to this instance while onFinished delegates run, so they can tell which typewriter
	/// called them. OnEnable also assigns it and leaves it set.
	/// </summary>
	public static TypewriterEffect current;

    /// <summary>
    /// Update raises this to at least 1. Each character waits 1/charsPerSecond seconds, so 20 gives
    /// 0.05 s.
    /// </summary>
    public int charsPerSecond = 20;
    public float fadeInTime = 0f;
    public float delayOnPeriod = 0f;
    public float delayOnNewLine = 0f;
    /// <summary>
    /// Unscaled seconds that the finished text stays up before onFinished fires.
    /// </summary>
    public float dealyAfterCompletion = 2.0f;

    /// <summary>
    /// 새 글자가 입력 될 때 스크롤뷰를 뷰 밑면에 맞춰줍니다.
    /// 녹색 소개 글 출력 중이라면 키고, 타이핑하는 채팅 메시지일 때는 꺼야합니다.
    /// </summary>
    public UIScrollView scrollView;
    /// <summary>
    /// When true, the unrevealed remainder stays in the label after a "[00]" alpha tag, so the
    /// label keeps the size of the full text from the start.
    /// </summary>
    public bool keepFullDimensions = false;

    public UILabel mLabel;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    /// <summary>
    /// Copy of the label text taken on reset. It is the source for every rebuild, because
    /// mLabel.text is overwritten each step.
    /// </summary>
    string mText = string.Empty;
	/// <summary>
	/// Number of characters of mText already revealed. Encoding symbols can make it jump by more
	/// than one.
	/// </summary>
	int mOffset = 0;
	/// <summary>
	/// Tells the next Update to zero the offset and take a fresh copy of the label text.
	/// </summary>
	bool mReset = true;
	bool mActive = false;
    public AudioSource typeWriterSound;

	/// <summary>
	/// RealTime at which the next character may appear. Zero means unscheduled, so the first delay
	/// is counted from now.
	/// </summary>
	float mNextChar = 0f;
	/// <summary>
	/// Grants one frame after the last character before the completion timer starts.
	/// </summary>
	bool mWaitForScroll = false;
    float mElapsedWaitTime = 0;

    /// <summary>
    /// Whether the typewriter effect is currently running.
    /// </summary>

    public bool isActive { get { return mActive; } }

    /// <summary>
    /// A revealed piece of text starting at index, whose alpha rises from 0 to 1 over fadeInTime.
    /// </summary>
    private struct FadeEntry
    {
        public int index;
        public string text;
        public float alpha;
    }

    BetterList<FadeEntry> mFade = new BetterList<FadeEntry>();

    /// <summary>
    /// Reset the typewriter effect in order to replay it. You can change the text in the label and then call this function to animate it again.
    /// </summary>

    public void ResetToBeginning()
    {
        // Ends any running reveal, which fires onFinished, before the replay is armed.
        Finish();

        mReset = true;
        mActive = true;
        mWaitForScroll = true;
        mNextChar = 0;
        mOffset = 0;

        if (!typeWriterSound.isPlaying)
        {
            typeWriterSound.Play();
        }
    }

    /// <summary>
    /// Finish the sentence prematurely.
    /// </summary>

    public void Finish()
    {
        if (mActive)
        {
            mActive = false;

            // While mReset is still set, Update has not copied the text yet, so the label already
            // shows it in full and mText may be stale.
            if (!mReset)
            {
                mOffset = mText.Length;
                mFade.Clear();
                mLabel.text = mText;
            }

            if (keepFullDimensions && scrollView != null) scrollView.UpdatePosition();

            current = this;
            EventDelegate.Execute(onFinished);
            current = null;

            //if audio is already playing, stop it
            if (typeWriterSound.isPlaying)
            {
                typeWriterSound.Stop();
            }
        }
    }

    void OnEnable()
    {
        mReset = true;
        mActive = true;
        current = this;
        mWaitForScroll = true;
        mNextChar = 0f;
    }

    /// <summary>
    /// Forces completion so that onFinished still runs when the object is disabled partway through.
    /// </summary>
    void OnDisable()
    {
        Finish();

        //if audio is already playing, stop it
        if (typeWriterSound.isPlaying)
        {
            typeWriterSound.Stop();
        }
    }

    void Update()
    {
        if (mActive)
        {
            if (!typeWriterSound.isPlaying)
            {
                typeWriterSound.Play();
            }

            if (mReset)
            {
                mOffset = 0;
                mReset = false;
                mText = mLabel.text;
                mFade.Clear();
                if (keepFullDimensions && scrollView != null) scrollView.UpdatePosition();
            }

            if (string.IsNullOrEmpty(mText)) return;

            // Can reveal several characters in one frame when the frame lasted longer than the
            // per-character delay.
            while (mOffset < mText.Length && mNextChar <= RealTime.time)
            {
                int currentOffset = mOffset;
                charsPerSecond = Mathf.Max(1, charsPerSecond);

                if (mLabel.supportEncoding)
                {
                    // Consumes encoding tags, so they appear together with the next visible
                    // character instead of being typed out.
                    while (NGUIText.ParseSymbol(mText, ref mOffset)) { }
                }

                ++mOffset;

                // A tag at the very end can push the offset past the text, and then there is
                // nothing left to reveal.
                if (mOffset > mText.Length)
                {
                    break;
                }

                // A newline adds delayOnNewLine. '.', '!' and '?' add delayOnPeriod only at the
                // end of the text or before a character at or below space, so "3.5" gets no pause.
                float delay = 1f / charsPerSecond;
                char ch = currentOffset < mText.Length ? mText[currentOffset] : '\n';

                if (ch == '\n')
                {
                    delay += delayOnNewLine;
                }
                else if (currentOffset + 1 == mText.Length || mText[currentOffset + 1] <= ' ')
                {
                    if (ch == '.')
                    {
                        if (currentOffset + 2 < mText.Length && mText[currentOffset + 1] == '.' && mText[currentOffset + 2] == '.')
                        {
                            delay += delayOnPeriod * 3f;
                            currentOffset += 2;
                        }
                        else
                        {
                            delay += delayOnPeriod;
                        }
                    }
                    else if (ch == '!' || ch == '?')
                    {
                        delay += delayOnPeriod;
                    }
                }

                // Later characters add onto the previous schedule rather than onto the current
                // time, so the pace does not drift with frame rate.
                if (mNextChar == 0)
                {
                    mNextChar = RealTime.time + delay;
                }
                else mNextChar += delay;

                if (fadeInTime != 0f)
                {
                    FadeEntry fe = new FadeEntry();
                    fe.index = currentOffset;
                    fe.alpha = 0f;
                    // The piece runs from the old offset to the new one, so it includes any tags
                    // that were skipped.
                    fe.text = mText.Substring(currentOffset, mOffset - currentOffset);
                    mFade.Add(fe);
                }
                else
                {
                    mLabel.text = keepFullDimensions ? mText.Substring(0, mOffset) + "[00]" + mText.Substring(mOffset) : mText.Substring(0, mOffset);

                    // This type of dynamic text should force a full update
                    if (!keepFullDimensions && scrollView != null)
                        scrollView.UpdatePosition();
                }
            }

            if (mOffset >= mText.Length)
            {
                // The first frame that reaches the end only records when the wait started.
                if (mWaitForScroll)
                {
                    mWaitForScroll = false;
                    mElapsedWaitTime = Time.unscaledTime;
                    return;
                }
                else
                {
                    if (Time.unscaledTime < mElapsedWaitTime + dealyAfterCompletion) return;
                }

                mLabel.text = mText;
                current = this;
                EventDelegate.Execute(onFinished);
                current = null;
                mActive = false;

                //at the end -- end audio
                if (typeWriterSound.isPlaying)
                {
                    typeWriterSound.Stop();
                }
            }
            else if (mFade.size > 0)
            {
                // The index is not advanced after RemoveAt, because the following entries shift
                // down into that slot.
                for (int i = 0; i < mFade.size;)
                {
                    FadeEntry fe = mFade[i];
                    // With fadeInTime 0.5 at 60 fps, alpha gains about 0.033 per frame and the
                    // entry is dropped after about 30 frames.
                    fe.alpha += RealTime.deltaTime / fadeInTime;

                    if (fe.alpha < 1f)
                    {
                        mFade[i] = fe;
                        ++i;
                    }
                    else mFade.RemoveAt(i);
                }

                if (mFade.size == 0)
                {
                    if (keepFullDimensions)
                    {
                        mLabel.text = mText.Substring(0, mOffset) + "[00]" + mText.Substring(mOffset);
                    }
                    else
                    {
                        mLabel.text = mText.Substring(0, mOffset);
                    }
                }
                else
                {
                    // Text before the first entry is already opaque and is copied plainly. Each
                    // entry then follows with its own alpha tag, because entries were added in
                    // order and are contiguous.
                    StringBuilder bd = new StringBuilder();
                    for (int i = 0; i < mFade.size; ++i)
                    {
                        FadeEntry fe = mFade[i];
                        if (i == 0) bd.Append(mText.Substring(0, fe.index));
                        bd.Append("[");
                        bd.Append(NGUIText.EncodeAlpha(fe.alpha));
                        bd.Append("]");
                        bd.Append(fe.text);
                    }

                    if(keepFullDimensions)
                    {
                        bd.Append("[00]");
                        bd.Append(mText.Substring(mOffset));
                    }

                    mLabel.text = bd.ToString();
                }
            }
        }
    }
}
