/*
 * Validates and resolves field codes in a raw string, and lists the field-code dictionaries.
 */
using System.Collections.Generic;

namespace Vector.Common.Forms
{
	public interface INativeFieldCodeProvider
	{
		FieldCodeValidationResults ValidateAndResolveFieldCodesInString(string rawString);
		List<FieldCodeDictionary> GetFieldCodeDictionaryList();
	}
}
