using UnityEngine;

namespace TMPro
{
    //Clase donde se realiza la validación del texto ingresado en el chat
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Only ASCII digits are accepted. Returning (char)0 rejects the character.
            if(ch >= '0' && ch <= '9')
            {
                // The digit goes in at the caret, and the caret moves one step past it.
                text = text.Insert(pos, ch.ToString());
                pos += 1;
                return ch;
            }
            
            return (char)0;
        }
    } 
}
