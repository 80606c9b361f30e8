using System;
using System.Globalization;
using System.IO;
using System.Windows.Controls;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    /// <summary>
    /// A WPF binding validation rule that accepts an empty value or the path of an existing
    /// directory, and rejects anything else with a message.
    /// </summary>
    public class PathRuleValidation : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // A null value throws here and is reported through the catch as invalid, carrying
                // the exception message.
                var input = value.ToString();
                if (!string.IsNullOrEmpty(input))
                {
                    var directory = new DirectoryInfo(input);
                    if (!directory.Exists)
                    {
                        return new ValidationResult(false, $"Could not find a part of the path \"{value}\"");
                    }
                }
            }
            catch (Exception ex)
            {
                // Paths that DirectoryInfo itself rejects, such as ones with illegal characters,
                // also end up here.
                return new ValidationResult(false, ex.Message);
            }
            return ValidationResult.ValidResult;
        }
    }
}
