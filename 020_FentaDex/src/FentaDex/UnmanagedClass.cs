using System.Text;

namespace FentaDex
{
	internal partial class UnmanagedClass
	{
		/// <summary>
		/// Replaces every '.' in the tag name with '_'.
		/// </summary>
		public void ReplaceDots(StringBuilder text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '.')
				{
					text[i] = '_';
				}
			}
		}

		/// <summary>
		/// Removes leading and trailing control characters, spaces and semicolons.
		/// </summary>
		public void TrimSeparators(StringBuilder text)
		{
			int start = 0;
			while (start < text.Length && IsSeparator(text[start]))
			{
				start++;
			}
			text.Remove(0, start);

			int end = text.Length;
			while (end > 0 && IsSeparator(text[end - 1]))
			{
				end--;
			}
			text.Length = end;
		}

		private static bool IsSeparator(char c)
		{
			return c <= ' ' || c == ';';
		}

		/// <summary>
		/// Builds the tag name from name and array part and registers the tag.
		/// </summary>
		public void AddArrayTag(string name, string arrayPart, string location, string description)
		{
			StringBuilder tagName = new StringBuilder(name);
			tagName.Append(arrayPart);
			ReplaceDots(tagName);
			AddTag(tagName.ToString(), location, description);
		}
	}
}
