/*
 * Sends text typed into the UIInput on the same GameObject to a UITextList, working as a small
 * chat box. Start caches the UIInput and can seed the list with sample lines, after which any of
 * the public submit methods can be hooked up as the submit handler. Each submit method follows one
 * path: strip symbols from the input text, stop if nothing remains, add the text to the list, then
 * clear the field. They differ only in the value written to isSelected afterwards: the KeepFocus
 * methods leave the field selected for the next message, while OnSubmit and the Release methods
 * deselect it. Every submit method does nothing while textList is unassigned.
 */
using UnityEngine;

/// <summary>
/// Simple example script of how a UIInput can be used to send chat messages.
/// </summary>
[RequireComponent(typeof(UIInput))]
[AddComponentMenu("NGUI/Examples/Chat Input")]
public class ChatInput : MonoBehaviour
{
	/// <summary>
	/// UITextList instance to fill.
	/// </summary>
	
	public UITextList textList;
	/// <summary>
	/// When true and textList is assigned, Start fills the list with 30 sample lines whose colours
	/// alternate, so the list can be tested without typing.
	/// </summary>
	public bool fillWithDummyData = false;
	
	/// <summary>
	/// The sibling UIInput, which RequireComponent guarantees exists; it is assigned only in Start,
	/// and every submit method reads and clears its text.
	/// </summary>
	UIInput mInput;

	public void SubmitModeAKeepFocus ()
	{
		if (textList != null)
		{
			// Stripping runs before the empty check, so input made only of markup ends up empty:
			// nothing is added, and the field is not cleared.
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				// The field is cleared only after a successful Add, so rejected input stays in
				// place for the user to edit.
				mInput.text = string.Empty;
				// Keeping the field selected lets the user type the next message straight away.
				mInput.isSelected = true;
			}
		}
	}

	public void SubmitModeBRelease ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				// Deselecting releases focus once the message has been sent.
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitDefaultRelease ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	void Start ()
	{
		// The submit methods dereference mInput once textList is set, so they depend on Start
		// having run first.
		mInput = GetComponent<UIInput>();
		mInput.label.dubai_fix = 1;

		if (fillWithDummyData && textList != null)
		{
			for (int i = 0; i < 30; ++i)
				textList.Add(((i % 2 == 0) ? "[FFFFFF]" : "[AAAAAA]") +
					"This is an example paragraph for the text list, testing line " + i + "[-]");
		}
	}

	public void SubmitModeBKeepFocus ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	public void SubmitDefaultRelease2 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeBRelease2 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitDefaultKeepFocus ()
	{
		if (textList != null)
		{
			// Same path as SubmitModeAKeepFocus; the field stays selected after a send.
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	public void SubmitModeBKeepFocus2 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	public void SubmitModeAKeepFocus2 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	/// <summary>
	/// Same path as the other Release methods: send, clear, then deselect.
	/// </summary>
	public void SubmitModeCRelease ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeAKeepFocus3 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	public void SubmitModeCKeepFocus ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	/// <summary>
	/// Convenience function -- send the contents of the input field to the list.
	/// </summary>
	
	public void OnSubmit ()
	{
		// Whitespace is not trimmed, so a message of only spaces passes the empty check and is
		// added to the list.
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				// Deselecting after a send means the user must select the field again before
				// typing the next message.
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeCRelease2 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeBRelease3 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeBRelease4 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeCKeepFocus2 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	/// <summary>
	/// Same send, clear and deselect path as OnSubmit.
	/// </summary>
	public void SubmitModeARelease ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeBRelease5 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeCKeepFocus3 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	public void SubmitDefaultRelease3 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	/// <summary>
	/// Same path as SubmitModeAKeepFocus; the field stays selected after a send.
	/// </summary>
	public void SubmitModeAKeepFocus4 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	public void SubmitModeARelease2 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}

	public void SubmitModeBKeepFocus3 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = true;
			}
		}
	}

	/// <summary>
	/// Same send, clear and deselect path as OnSubmit; empty input after stripping leaves the list
	/// and the field unchanged.
	/// </summary>
	public void SubmitDefaultRelease4 ()
	{
		if (textList != null)
		{
			string text = NGUITools.StripSymbols(mInput.text);
			if (!string.IsNullOrEmpty(text))
			{
				textList.Add(text);
				mInput.text = string.Empty;
				mInput.isSelected = false;
			}
		}
	}
}
