/*
 * Breaks a string onto new lines around every brace and after every comma.
 */
using UnityEngine;



public class StringUtility  {

	public static string formatJSON(string src)
	{
		src = src.Replace("{", "\n{\n");
		src = src.Replace(",", ",\n");
		src = src.Replace("}", "\n}\n");
		return src;
	}

}
