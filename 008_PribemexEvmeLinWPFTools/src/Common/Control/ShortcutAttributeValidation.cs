/*
 * Checks a shortcut string made of modifiers plus one key. Each of alt, ctrl and shift may appear
 * once, in any order, each followed by '+'. The key is a single letter or digit, f with one digit,
 * f with two digits whose second is below 3, del, or ins. Spaces are removed and case is ignored
 * first, and an empty or blank value counts as valid.
 */
using System;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// shortcut属性校验
    /// </summary>
    public class ShortcutAttributeValidation
    {
        
        public static bool IsValidation(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return true;
            }
            value = value.Replace(" ", "");
            value = value.ToLower();
            string containChars = "";
            // The loop never goes past the first non-modifier character: each modifier branch
            // jumps over its word, the continue skips the '+', and every other path returns.
            for (int i = 0; i < value.Length; i++)
            {
                //alt必须以ALT+开头 ,i+3,不指针移动到k，再继续判断当前字符不再alt,那么默认匹配alt
                if (value.IndexOf("alt",i)==i&&containChars.IndexOf("alt")==-1)
                {
                    // After the jump, i points at the character that must be '+'; requiring i
                    // below Length - 1 also demands a key after it, so alt and alt+ both fail.
                    i += 3;
                    if (i >= value.Length-1)
                    {
                        return false;
                    }
                    char el = value[i];
                    if (el == '+')
                    {
                        containChars += "alt";
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                //ctrl必须以CTRL+开头
                if (value.IndexOf("ctrl", i) == i && containChars.IndexOf("ctrl") == -1)
                {
                    // Same rule with a four-letter word; for ctrl+s, i goes from 0 to 4, value[4]
                    // is '+', and the loop's increment moves on to 's'.
                    i += 4;
                    if (i >= value.Length - 1)
                    {
                        return false;
                    }
                    char el = value[i];
                    if (el == '+')
                    {
                        containChars += "ctrl";
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                //shift必须以Shift+开头
                if (value.IndexOf("shift", i) == i && containChars.IndexOf("shift") == -1)
                {
                    i += 5;
                    if (i >= value.Length - 1)
                    {
                        return false;
                    }
                    var el = value[i];
                    if (el == '+')
                    {
                        containChars += "shift";
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                //a-z或0-9或f1、f2、f12
                if (Char.IsLetterOrDigit(value[i]))
                {
                    // Counts the characters after the current one; zero means a final single key,
                    // so ctrl+s returns true at index 5 of 6.
                    int leftCharsLength = value.Length - i-1;
                    if (leftCharsLength == 0)
                    {
                        return true;
                    }
                    else if (leftCharsLength >0)
                    {
                        // For f12, leftCharsLength is 2, both following characters are digits and
                        // 2 is below 3, so it passes; f13 falls through and fails.
                        if (value[i] == 'f')
                        {
                            if (leftCharsLength == 1)
                            {
                                if (Char.IsDigit(value[i + 1]))
                                {
                                    return true;
                                }
                            }
                            if (leftCharsLength == 2)
                            {
                                if (Char.IsDigit(value[i + 1]))
                                {
                                    if (Char.IsDigit(value[i + 2]))
                                    {
                                        var p = int.Parse(value[i + 2].ToString());
                                        if (p < 3)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }

                        }

                    }

                }
                //del或ins
                if (value.IndexOf("del", i) == i)
                {
                    if (value.Length - i == 3)
                    {
                        return true;
                    } 
                }
                if (value.IndexOf("ins", i) == i)
                {
                    if (value.Length - i == 3)
                    {
                        return true;
                    }
                }
                // Anything else ends as invalid, including a repeated modifier: in ctrl+ctrl+s the
                // second ctrl is treated as a letter followed by more characters.
                return false;
            }
            return false;
        }

    }
}
