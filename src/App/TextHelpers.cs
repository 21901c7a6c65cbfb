using System;
using System.Text;

namespace App 
{
	public class TextHelpers
	{
		public TextHelpers()
		{
		}

		// получить строку со всеми возможными символами-разделителями
		public static char[] WhitespaceChars()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (char c = '\0'; c < '\uffff'; c += '\u0001')
			{
				if (char.IsWhiteSpace(c))
				{
					stringBuilder.Append(c);
				}
			}
			char[] array = new char[stringBuilder.Length];
			stringBuilder.CopyTo(0, array, 0, stringBuilder.Length);
			return array;
		}

		// перевернуть строку задом-наперёд
		public static string Reverse(string text)
		{
			StringBuilder stringBuilder = new StringBuilder(text.Length);
			int num = text.Length;
			for (int i = 0; i < num; i++)
			{
				stringBuilder.Append(text[num - 1 - i]);
			}
			return stringBuilder.ToString();
		}

		// строку в массив байт
		public static byte[] ToBytes(string text)
		{
			byte[] array = new byte[text.Length];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = (byte)text[i];
			}
			return array;
		}

		// массив байт в строку
		public static string FromBytes(byte[] bytes)
		{
			StringBuilder stringBuilder = new StringBuilder(bytes.Length);
			for (int i = 0; i < bytes.Length; i++)
			{
				stringBuilder.Append((char)bytes[i]);
			}
			return stringBuilder.ToString();
		}
	}
}
