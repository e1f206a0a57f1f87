// Stand-in for Unity's UI package and TextMeshPro, holding only what the game's scripts and the
// console player call.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Dropdown : Component
    {
        public int value;
    }
}

namespace TMPro
{
    public class TMP_Text : Component
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                shown = value;
                Console.WriteLine($"{gameObject.name}: {value}");
            }
        }

        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Component
    {
        public int value;
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        // Puts ch into text at pos itself when it is taken; answers (char)0 when it is not.
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : Component
    {
        public string text = "";
        public TMP_InputValidator inputValidator;
        int caretPosition;

        // One typed character: the validator, if any, decides what the text becomes.
        public void Append(char ch)
        {
            if (inputValidator == null)
            {
                text = text.Insert(caretPosition++, ch.ToString());
                return;
            }
            inputValidator.Validate(ref text, ref caretPosition, ch);
        }
    }
}
