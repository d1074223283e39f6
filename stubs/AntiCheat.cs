// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): small working replacement written from what src/ calls.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	// An int kept XOR-masked with its own random key; default(ObscuredInt) reads 0.
	[Serializable]
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		int key;
		int hidden;

		ObscuredInt(int value)
		{
			key = System.Random.Shared.Next();
			hidden = value ^ key;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.hidden ^ value.key;
		}

		public static ObscuredInt operator ++(ObscuredInt value)
		{
			return new ObscuredInt((int)value + 1);
		}

		public static ObscuredInt operator --(ObscuredInt value)
		{
			return new ObscuredInt((int)value - 1);
		}

		public bool Equals(ObscuredInt other)
		{
			return (int)this == (int)other;
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredInt other && Equals(other);
		}

		public override int GetHashCode()
		{
			return ((int)this).GetHashCode();
		}

		public override string ToString()
		{
			return ((int)this).ToString();
		}
	}

	// PlayerPrefs with the values stored as base64 of their UTF-8 text, under the same keys.
	public static class ObscuredPrefs
	{
		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			if (!PlayerPrefs.HasKey(key))
				return defaultValue;
			return Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString(key)));
		}

		public static void SetString(string key, string value)
		{
			// Values are only base64-encoded here, unlike Anti-Cheat Toolkit's ObscuredPrefs,
			// which encrypts what it stores.
			PlayerPrefs.SetString(key, Convert.ToBase64String(Encoding.UTF8.GetBytes(value)));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			if (!PlayerPrefs.HasKey(key))
				return defaultValue;
			return int.Parse(GetString(key), CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
