/*
 * Stores text logs in PlayerPrefs as one encrypted string per key, with entries joined by '|'.
 */
using UnityEngine;

public class GameLog {
	public static void AddLog(string key,string text){
		if(PlayerPrefs.HasKey(key)){
			try{
				PlayerPrefs.SetString(key,GameSecurity.StringCipher.Encrypt(GameSecurity.StringCipher.Decrypt(PlayerPrefs.GetString(key)) + "|" + text));
			}catch{
				// If the old value can't be decrypted, it is replaced by this entry alone.
				PlayerPrefs.SetString(key,GameSecurity.StringCipher.Encrypt(text));
			}
		}else{
			PlayerPrefs.SetString(key,GameSecurity.StringCipher.Encrypt(text));
		}
	}

	public static string GetLog(string key){
		if(PlayerPrefs.HasKey(key)){
			try{
				return GameSecurity.StringCipher.Decrypt(PlayerPrefs.GetString(key));
			}catch{
				// An undecryptable value is deleted and reported as null, like a missing key.
				PlayerPrefs.DeleteKey(key);
				return null;
			}
		}else{
			return null;
		}
	}

	public static void ClearLog(string key){
		if(PlayerPrefs.HasKey(key)){
			PlayerPrefs.DeleteKey(key);
		}
	}
}
