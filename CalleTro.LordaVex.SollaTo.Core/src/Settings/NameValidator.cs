using System.Linq;
using System.Text;

namespace CalleTro.LordaVex.SollaTo.Core.Settings
{
	/// <summary>
	/// Makes a unit name fit the controller: allowed characters only, and short enough for its
	/// 24-byte name slot.
	/// </summary>
	public static class NameValidator
	{
		const string ALLOWED_MARKS = " -.,()/";
		/// <summary>
		/// A name slot is 24 bytes and holds the UTF-8 name and its terminator.
		/// </summary>
		const int MAX_NAME_BYTES = 0x18 - 1;

		/// <summary>
		/// Null or blank gives null, which returns the unit to its default name.
		/// </summary>
		public static string Validate(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				return null;
			}

			string result = new string(name.Where(c => char.IsLetterOrDigit(c) || ALLOWED_MARKS.IndexOf(c) >= 0)
				.Take(HTC2Configuration.MAX_CHANNEL_GROUP_NAME_LENGTH).ToArray());
			while (Encoding.UTF8.GetByteCount(result) > MAX_NAME_BYTES)
			{
				result = result.Substring(0, result.Length - 1);
			}
			return result;
		}
	}
}
