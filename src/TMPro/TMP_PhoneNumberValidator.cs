/*
 * Input validator for a TextMeshPro field that accepts only digits and builds the text into the
 * mask (ddd) ddd-dddd, inserting the bracket, space and hyphen as digits arrive. It always appends
 * at the end, chosen by the current text length, and ignores the incoming caret. It then sets the
 * caret from a fixed table.
 */
using UnityEngine;

namespace TMPro
{
    //Clase donde se realiza la validación del texto ingresado en el chat genérico
    //Se realiza una validación parecida a la de un formato de número de teléfono personalizado
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        /// <summary>
        /// Loops i from 0 up to the text length. Only the case where i equals the length appends,
        /// and each case overwrites pos, so the caret ends at the value for the current length. For
        /// example, length 3 gives pos 6.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            // Any character outside 0 to 9 is rejected by returning the null character, leaving
            // text and caret untouched.
            if (ch < '0' || ch > '9')
            {
                return (char)0;
            }

            int length = text.Length;
            // At length 14, the full size of "(123) 456-7890", no case matches the last index. The
            // text stops growing, but pos ends at 14 from case 13.
            for (int i = 0; i < length + 1; i++)
            {

                switch (i)
                {
                    case 0:
                        if (i == length)
                        {
                            // An empty field gets the opening bracket with the digit, so typing 5
                            // gives "(5" with the caret at 2.
                            text = "(" + ch.ToString();
                        }
                        pos = 2;
                        break;
                    case 1:
                        if (i == length)
                        {
                            text += ch.ToString();
                        }
                        pos = 2;
                        break;
                    case 2:
                        if (i == length)
                        {
                            text += ch.ToString();
                        }
                        pos = 3;
                        break;
                    case 3:
                        if (i == length)
                        {
                            // The third digit closes the area code. "(55" plus 5 becomes "(555) "
                            // of length 6, and the caret jumps past the space to 6.
                            text += ch.ToString() + ") ";
                        }
                        pos = 6;
                        break;
                    case 4:
                        if (i == length)
                        {
                            // Lengths 4 and 5 arise only when the bracket or space was deleted.
                            // The missing separators are re-added before the digit, so "(555" plus
                            // 1 becomes "(555) 1".
                            text += ") " + ch.ToString();
                        }
                        pos = 7;
                        break;
                    case 5:
                        if (i == length)
                        {
                            text += " " + ch.ToString();
                        }
                        pos = 7;
                        break;
                    case 6:
                        if (i == length)
                        {
                            text += ch.ToString();
                        }
                        pos = 7;
                        break;
                    case 7:
                        if (i == length)
                        {
                            text += ch.ToString();
                        }
                        pos = 8;
                        break;
                    case 8:
                        if (i == length)
                        {
                            // The sixth digit adds the hyphen, so "(555) 12" plus 3 becomes "(555)
                            // 123-" and the caret moves to 10.
                            text += ch.ToString() + "-";
                        }
                        pos = 10;
                        break;
                    case 9:
                        if (i == length)
                        {
                            // Length 9 means the hyphen was deleted, so it is re-added before the
                            // digit.
                            text += "-" + ch.ToString();
                        }
                        pos = 11;
                        break;
                    case 10:
                        if (i == length)
                        {
                            text += ch.ToString();
                        }
                        pos = 11;
                        break;
                    case 11:
                        if (i == length)
                        {
                            text += ch.ToString();
                        }
                        pos = 12;
                        break;
                    case 12:
                        if (i == length)
                        {
                            text += ch.ToString();
                        }
                        pos = 13;
                        break;
                    case 13:
                        if (i == length)
                        {
                            // The fourteenth character completes the mask; after this, further
                            // digits add nothing.
                            text += ch.ToString();
                        }
                        pos = 14;
                        break;

                }

            }

            // Returns the accepted digit even when the text was already full and nothing was
            // appended.
            return ch;
        }
    }
}
