/*
 * Steps through one chapter's monologue lines on button clicks and passes each line to a
 * TypewriterEffect. Start finds its parts by fixed paths, so the hierarchy must have ButtonSkip
 * and Image/Text as children and Ui002 and BgMonolog as siblings. A click while the typewriter is
 * still running only finishes it. Once it has finished, a click shows the next line from the list
 * chosen by ManagerMonologue.selectedChapter. When that list runs out, or Skip is pressed, index
 * goes back to 1 and both this panel and the background are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControllerMonologue : MonoBehaviour 
{
	//button
	Button button;
	Button buttonSkip;

	TypewriterEffect typewriterEffect;

	ManagerMonologue managerMonologue;

	Text monologueText;

	GameObject bgMonolog;

	/// <summary>
	/// Index of the next line to show. It starts at 1, so element 0 of each list is never shown by
	/// this class. It is reset to 1 whenever the panel closes, so the next opening starts over.
	/// </summary>
	int index = 1;
	
	void Start () 
	{
		button = gameObject.transform.GetComponent<Button> ();
		button.onClick.AddListener (OnButtonClick);

		buttonSkip = gameObject.transform.FindChild ("ButtonSkip").GetComponent<Button> ();
		buttonSkip.onClick.AddListener (OnButtonSkip);

		// The typewriter and monologueText both come from the same Image/Text child, so the
		// typewriter animates the Text that this class writes into.
		typewriterEffect = gameObject.transform.FindChild ("Image/Text").GetComponent<TypewriterEffect> ();
		// Looked up on the parent, so ManagerMonologue lives on a sibling object named Ui002.
		managerMonologue = gameObject.transform.parent.FindChild ("Ui002").GetComponent<ManagerMonologue> ();

		monologueText = gameObject.transform.FindChild  ("Image/Text").GetComponent<Text> ();

		bgMonolog = gameObject.transform.parent.FindChild ("BgMonolog").gameObject;
	
	}

	void OnButtonSkip () 
	{
		// Finishes any typing in progress, then resets index and hides the panel exactly as the
		// end of a list does.
		typewriterEffect.OnFinish ();

		index = 1;
		gameObject.SetActive (false);
		bgMonolog.SetActive (false);

	}

	void OnButtonClick()
	{
		// A click on a line that is still typing only completes it; the click after that advances.
		if (!typewriterEffect.isFinish) 
		{
			typewriterEffect.OnFinish ();
		}
		else
		{
			// Chapters 1 to 8 use list01 to list08. Any other value, 0 included, falls through to
			// list09.
			switch(managerMonologue.selectedChapter)
			{
			case 1:
				// Example: a list of 4 has Count - 1 = 3, so clicks show indices 1, 2 and 3, and
				// the next finished click closes the panel. A list of 1 or 0 closes it on the
				// first finished click.
				if (index <= managerMonologue.list01.Count - 1)
				{
					// The line goes into the Text and is also handed to the typewriter as
					// textValue, together with the Text it writes into.
					monologueText.text = managerMonologue.list01 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					// Clearing isFinish routes the next click to OnFinish before any further
					// advance.
					typewriterEffect.isFinish = false;
				}
				else
				{
					// End of the list: reset and hide the panel and its background, the same as
					// Skip does.
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			case 2:
				if (index <= managerMonologue.list02.Count - 1)
				{
					monologueText.text = managerMonologue.list02 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			case 3:
				if (index <= managerMonologue.list03.Count - 1)
				{
					monologueText.text = managerMonologue.list03 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			case 4:
				if (index <= managerMonologue.list04.Count - 1)
				{
					monologueText.text = managerMonologue.list04 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			case 5:
				if (index <= managerMonologue.list05.Count - 1)
				{
					monologueText.text = managerMonologue.list05 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			case 6:
				if (index <= managerMonologue.list06.Count - 1)
				{
					monologueText.text = managerMonologue.list06 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			case 7:
				if (index <= managerMonologue.list07.Count - 1)
				{
					monologueText.text = managerMonologue.list07 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			case 8:
				if (index <= managerMonologue.list08.Count - 1)
				{
					monologueText.text = managerMonologue.list08 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			// Handles 9 and any chapter number outside 1 to 8.
			default:
				if (index <= managerMonologue.list09.Count - 1)
				{
					monologueText.text = managerMonologue.list09 [index];
					typewriterEffect.isActive = true;
					typewriterEffect.textValue = monologueText.text;
					typewriterEffect.text = monologueText;

					index++;
					typewriterEffect.isFinish = false;
				}
				else
				{
					index = 1;
					gameObject.SetActive (false);
					bgMonolog.SetActive (false);
				}
				break;
			}

		}
	}
}
