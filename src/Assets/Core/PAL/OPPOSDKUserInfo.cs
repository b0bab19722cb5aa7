/*
 * Holds the four fields parsed from a login response string.
 */
using System;
using System.Text.RegularExpressions;

namespace Assets.Core.PAL
{
	public class OPPOSDKUserInfo
	{
		public string code;
		public string id;
		public string tokenKey;
		public string tokenSecret;

		public OPPOSDKUserInfo (string result)
		{			
			if (!string.IsNullOrEmpty (result)) {
				// Splits on the literal "&=" and takes the last four pieces, ignoring any extra
				// pieces at the front. Empty input or fewer than four pieces leaves all four
				// fields null. Example: "a&=b&=c&=d" gives code a, id b, tokenKey c, tokenSecret
				// d.
				string[] lines = Regex.Split (result, "&=", RegexOptions.IgnoreCase);
				if (lines.Length >= 4) {
					code = lines [lines.Length - 4];
					id = lines [lines.Length - 3];
					tokenKey = lines [lines.Length - 2];
					tokenSecret = lines [lines.Length - 1];
				}
			}
		}
	}
}
