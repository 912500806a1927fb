using UnityEngine;
using System.Collections;
using UnityEngine.UI;


namespace Utils {
	
	/// Displays some text sequentially at a fixed rate.
	/// <p>Note that this doesn't come with a textbox by default... you have to supply one.</p>
	[AddComponentMenu("Utility Library/Text Displayer", 1)]
    public class TextDisplayer : MonoBehaviour {
        [Tooltip("The text object")]
        public Text text; // A textbox to use for the display.

        private bool mbDisplaying;

        private int mnCharactersDisplayed;

		/// Returns whether or not the TextDisplayer is currently displaying text.
		/// <value>Returns <see langword="true"/> if Displaying, <see langword="false"/> otherwise.</value>
		public bool Displaying {
			get { return mbDisplaying; }
		}

        public int CharactersDisplayed {
            get {return mnCharactersDisplayed;}
        }

		/// Initializes the text display.
        private void Awake() {
            // The label starts fully transparent, so nothing shows before DisplayText is called.
            text.CrossFadeAlpha(0, 0, true);
        }

		/// Displays text with a specified delay between characters, then fades out.
		/// <p>_delay should be greater than 0 or else text may display instantly</p>
		/// <param name="_text"> the text to display </param>
		/// <param name="_delay"> the delay between each character </param>
		/// <param name="_fade"> the delay between the last character and the fade-out; default = 1.0 seconds </param>
        public void DisplayText(string _text, float _delay, float _fade = 1.0f) {
            StopAllCoroutines();
            mbDisplaying = true;
            // This restores full alpha at once, cancelling any fade still in progress.
            text.CrossFadeAlpha(1, 0, true);
            StartCoroutine(DoDisplayText(_text, _delay, _fade, 0));

        }

		/// The main coroutine that handles the text display.
		/// <param name="_text">The text we're displaying</param>
		/// <param name="_delay">The delay between each character</param>
		/// <param name="_fade">The delay between typing and the fade-out</param>
		/// <param name="_nLength">The number of characters to display</param>
		private IEnumerator DoDisplayText(string _text, float _delay, float _fade, int _nLength) {
			// Substring(0, 0) would also be empty; the branch just makes the zero-length case
			// explicit.
			text.text = _nLength > 0 ? _text.Substring(0, _nLength) : string.Empty;
			mnCharactersDisplayed = _nLength;

			// The wait also follows the last character, so the fade begins one delay after typing
			// ends.
			yield return new WaitForSeconds(_delay);

			if (_nLength < _text.Length) {
				// Each step starts a fresh coroutine, one character longer. StopAllCoroutines in
				// DisplayText therefore cancels whichever step is pending.
				StartCoroutine(DoDisplayText(_text, _delay, _fade, _nLength + 1));
			} else {
				mbDisplaying = false;

				// A fade of zero or less leaves the text visible until the next call.
				if (_fade > 0.0f) {
					text.CrossFadeAlpha(0, _fade, false);
				}
			}
		}
    }
}
