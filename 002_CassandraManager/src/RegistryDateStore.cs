/*
 * Stores a date in the registry as Base64 of three bytes (year minus 2000, month, day) followed by
 * an Md5Hasher2 hash of those bytes. ReadDate checks the stored value and returns
 * DateTime.MinValue on any failure; WriteDate ignores registry errors.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

internal abstract class RegistryDateStore
{
	private readonly string keyName;

	private readonly string valueNameSuffix;

	protected RegistryDateStore(string keyName, string valueNameSuffix)
	{
		if (keyName == null)
		{
			throw new ArgumentNullException("keyName");
		}
		if (valueNameSuffix == null)
		{
			throw new ArgumentNullException("valueNameSuffix");
		}
		this.keyName = keyName;
		this.valueNameSuffix = valueNameSuffix;
	}

	/// <summary>
	/// For example, the bytes 25, 6, 1 plus a matching hash give 1 June 2025. A missing or empty
	/// value, bad Base64, fewer than three bytes, a year before 2015, or a wrong hash length or
	/// content all give MinValue.
	/// </summary>
	public DateTime ReadDate()
	{
		DateTime dateTime = DateTime.MinValue;
		try
		{
			object value = Registry.GetValue(keyName, valueNameSuffix, string.Empty);
			if (!(value is string) || (string)value == string.Empty)
			{
				return dateTime;
			}
			byte[] array = System.Convert.FromBase64String((string)value);
			if (array.Length < 3)
			{
				return dateTime;
			}
			// An invalid month or day throws here, and the outer catch turns that into MinValue.
			DateTime dateTime2 = new DateTime(array[0] + 2000, array[1], array[2]);
			if (dateTime2.Year < 2015)
			{
				return dateTime;
			}
			byte[] array2;
			try
			{
				Md5Hasher2 hasher = new Md5Hasher2();
				array2 = hasher.ComputeHash(array, 0, 3);
				// The value must be exactly three bytes plus the hash, with nothing extra.
				if (array2.Length + 3 != array.Length)
				{
					return dateTime;
				}
				for (int i = 0; i < array2.Length; i++)
				{
					if (array2[i] != array[i + 3])
					{
						return dateTime;
					}
				}
			}
			catch
			{
				return dateTime;
			}
			return dateTime2;
		}
		catch (Exception)
		{
			return dateTime;
		}
	}

	public void WriteDate(DateTime date)
	{
		// In an unchecked context, years outside 2000 to 2255 wrap; 2300 becomes byte 44 and reads
		// back as 2044.
		byte[] array = new byte[3]
		{
			(byte)(date.Year - 2000),
			(byte)date.Month,
			(byte)date.Day
		};
		Md5Hasher2 hasher = new Md5Hasher2();
		byte[] array2 = hasher.ComputeHash(array);
		List<byte> list = new List<byte>();
		list.AddRange(array);
		list.AddRange(array2);
		string value = System.Convert.ToBase64String(list.ToArray());
		try
		{
			Registry.SetValue(keyName, valueNameSuffix, value);
		}
		catch (Exception)
		{
		}
	}
}
