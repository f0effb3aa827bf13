using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// This class helps to generate a key based on the users input which in turn is used as a Trace Trigger.
    /// </summary>
    internal class TriggerKeyHelper
    {
        /// <summary>
        /// Key which which are normally reserved.
        /// The CH limited the keys to the underlined listed below:
        /// F1 - Help, F2 - TraceTrigger, F7 - Trace, F8 - InteractiveMode, F9 - Accept Keyboard Inputs
        /// Backslash - Logging, Pipe Character - Copy to Clipboard
        /// We don not need to hit the keys itself but have to intercept the key down event and mark the event as handled.    
        /// </summary>
        private HashSet<Keys> mUnallowedKeys;

        private KeysConverter mKeyConvert;

        /// <summary>
        /// This property stores the last key. We do not store the key in an extra variable because we trigger an event
        /// which used the last stored key and we need it in the view. After we triggered the event we do not clear the 
        /// key, we do it if are logging is disabled.
        /// </summary>
        private Keys mLastKeyPressed;
        /// <summary>
        /// GetString does not set this value, so the callers keep it up to date.
        /// </summary>
        public Keys LastKeyPressed
        {
            get 
            {
                return mLastKeyPressed;
            }
            set
            {
                mLastKeyPressed = value;
            }
        }
        
        /// <summary>
        /// The constructor initializes a HashSet with all reserved keys.
        /// </summary>
        public TriggerKeyHelper()
        {
            mKeyConvert = new KeysConverter();
            mUnallowedKeys = new HashSet<Keys>();
            mUnallowedKeys.Add(Keys.F1);
            mUnallowedKeys.Add(Keys.F2);
            mUnallowedKeys.Add(Keys.F7);
            mUnallowedKeys.Add(Keys.F8);
            mUnallowedKeys.Add(Keys.F9);
            mUnallowedKeys.Add(Keys.OemCloseBrackets);
            mUnallowedKeys.Add(Keys.OemPipe);
            // Keys.None means no key has been recorded yet. SuppressKeyPressed returns false while
            // it holds this value.
            mLastKeyPressed = Keys.None;
        }

        /// <summary>
        /// This method checks if the last key is a key on wich we have to get the keydown event in the main loop of the dll and make the event handled.
        /// </summary>
        /// <returns>True if the key is held back.</returns>
        public bool SuppressKeyPressed()
        {
            // Only these two of the reserved keys must have their key-down marked as handled. The
            // function keys are just rejected by IsKeyAllowed.
            if (mLastKeyPressed == Keys.OemCloseBrackets || mLastKeyPressed == Keys.OemPipe)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if the given key and modifier key are allowed.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="keyModifier">The modifier key.</param>
        /// <returns>True if both are allowed.</returns>
        public bool IsKeyAllowed(Keys key, Keys keyModifier)
        {
            bool allowedKey = !mUnallowedKeys.Contains(key);
            allowedKey &= IsModifierAllowed(keyModifier);
            return allowedKey;
        }

        /// <summary>
        /// Any modifier makes the combination invalid, so only plain, unmodified keys can become
        /// trigger keys.
        /// </summary>
        private bool IsModifierAllowed(Keys key)
        {
            bool isAllowed = false;
            if (key == Keys.None)
            {
                isAllowed = true;
            }

            return isAllowed;
        }

        public string GetString(Keys key, Keys modifierKey)
        {
            // An empty result means the key cannot be used as a trigger, whether it is reserved,
            // has a modifier, or is not supported.
            string keyString = "";
            if (IsKeyAllowed(key, modifierKey))
            {
                // 112 is the index number of F1; 123 the index number of F12; the rest of the keystrings we get from the EmptyConvert.
                // If newly added key strings are not having the desired effect extent here with the respective value from System.Windows.Forms.Keys
                if ((key >= Keys.F1 && key <= Keys.F12) || key == Keys.Space)
                {
                    // KeysConverter gives the key's name, for example "F5" or "Space".
                    keyString = mKeyConvert.ConvertToString(key);
                }
                // if a number is pressed make a hardcoded conversion
                else
                {
                    // Keys that are not function keys or Space are mapped only if they are numpad
                    // digits. Anything else yields an empty string.
                    keyString = GetStringForKey(key);
                }
            }
            return keyString;
        }

        /// <summary>
        /// Converts a numeric key to a string.
        /// If the key is not convertible to string an empty string is returned.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>An empty string or the numeric value.</returns>
        private string GetStringForKey(Keys key)
        {
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
            {
                // This relies on NumPad0 to NumPad9 being consecutive values. For example, NumPad7
                // minus NumPad0 is 7, and '0' + 7 gives "7".
                return (Convert.ToChar(('0' + ((uint)key - (uint)Keys.NumPad0)))).ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
