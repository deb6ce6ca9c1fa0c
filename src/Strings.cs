/*
 * Holds localized message templates for each language and returns the one for a key. Get works out
 * the language once from the device's system language name and caches it in MyLanguage. It then
 * reads from a table that is built on first use; Portuguese entries pass through ParseSpecialChars
 * while that table is built. A key missing for the chosen language falls back to English with a
 * log line, and the call throws only when English lacks the key too.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public static class Strings {
	public enum Keys {		
		TwitterMessageMenu,
		TwitterMessageScore,
		FacebookMessageMenu,
		FacebookMessageScore
	}

	public enum Languages{		
		Portuguese,
		English
	}

	/// <summary>
	/// Built on the first read of UnicodeChars and reused after that; nothing resets it.
	/// </summary>
	private static IDictionary<string, string> _unicodeChars;

	//listas de caracteres especiais
	static IDictionary<string, string> UnicodeChars {
		get{
			if (_unicodeChars == null) {
				_unicodeChars = new Dictionary<string, string>();
				_unicodeChars.Add ("à", "à");
				_unicodeChars.Add ("á", "á");
				_unicodeChars.Add ("â", "â");
				_unicodeChars.Add ("ã", "ã");
				_unicodeChars.Add ("ç", "ç");
				_unicodeChars.Add ("è", "è");
				_unicodeChars.Add ("é", "é");
				_unicodeChars.Add ("ê", "ê");
				_unicodeChars.Add ("ì", "ì");
				_unicodeChars.Add ("í", "í");
				_unicodeChars.Add ("î", "î");
				_unicodeChars.Add ("ñ", "ñ");
				_unicodeChars.Add ("ò", "ò");
				_unicodeChars.Add ("ó", "ó");
				_unicodeChars.Add ("ô", "ô");
				_unicodeChars.Add ("õ", "õ");
				_unicodeChars.Add ("ù", "ù");
				_unicodeChars.Add ("ú", "ú");
				_unicodeChars.Add ("û", "û");
				_unicodeChars.Add ("ü", "ü");
			}

			return _unicodeChars;
		}
	}
	/// <summary>
	/// Applies each pair in turn with string.Replace, swapping every occurrence of the key for its
	/// value, so later pairs see the output of earlier ones. A null argument throws from the first
	/// Replace call.
	/// </summary>
	public static string ParseSpecialChars(string normal) {
		foreach( var item  in UnicodeChars)
			normal = normal.Replace (item.Key, item.Value);
		return normal;
	}

	/// <summary>
	/// Null until the first Get call; it is nullable so that "not yet resolved" is kept apart from
	/// every real language.
	/// </summary>
	private static Languages? MyLanguage;
	private static readonly Languages DefaultLanguage = Languages.English;

	private static IDictionary<Languages, IDictionary<Keys, string>> _dictionary;

	//arquivos de tradução
	static IDictionary<Languages, IDictionary<Keys, string>> Dictionary {
		get{
			if (_dictionary == null){
				_dictionary = new Dictionary<Languages, IDictionary<Keys, string>>();
				_dictionary[Languages.English] = new Dictionary<Keys, string>();
				_dictionary[Languages.Portuguese] = new Dictionary<Keys, string>();

				// Templates keep a {0} placeholder and Get returns them unformatted, so callers
				// must fill in the score with string.Format.
				_dictionary[Languages.English][Keys.TwitterMessageMenu] = "I just scored {0} points on X, a great Android and iOS game! Beat that!";
				_dictionary[Languages.Portuguese][Keys.TwitterMessageMenu] = ParseSpecialChars("I just scored {0} points on X, a great Android and iOS game! Beat that!");				

				_dictionary[Languages.English][Keys.TwitterMessageScore] = "I just scored {0} points on X, a great Android and iOS game! Beat that!";
				_dictionary[Languages.Portuguese][Keys.TwitterMessageScore] = ParseSpecialChars("I just scored {0} points on X, a great Android and iOS game! Beat that!");				
				
				_dictionary[Languages.English][Keys.FacebookMessageMenu] = "I started to play Soccer Free Kicks! The best Soccer game on Android and iOS! You can try this too, it's FREE!";
				_dictionary[Languages.Portuguese][Keys.FacebookMessageMenu] = ParseSpecialChars("I just scored {0} points on X, a great Android and iOS game! Beat that!");				
				
				
				_dictionary[Languages.English][Keys.FacebookMessageScore] = "I just scored {0} points on X, a great Android and iOS game! Beat that!";
				_dictionary[Languages.Portuguese][Keys.FacebookMessageScore] = ParseSpecialChars("I just scored {0} points on X, a great Android and iOS game! Beat that!");
			}
			return _dictionary;
		}
	}

	public static string Get(Keys key){

		if(MyLanguage == null){
			//verificar o idioma
			if (Enum.IsDefined (typeof(Languages), Application.systemLanguage.ToString ())) {
				MyLanguage = (Languages)Enum.Parse (typeof(Languages), Application.systemLanguage.ToString ());
			} else {
				MyLanguage = DefaultLanguage;
			}
		}

		if (Dictionary [MyLanguage.Value].ContainsKey (key)) {
			//se contem o key para o MyLanguage retorna
			return Dictionary [MyLanguage.Value] [key];
		} else {
			//se não esta no dicionario atual da lingua tenta retornar a lingua default

			//se contem o key para o DefaultLanguage retorna
			if (Dictionary [DefaultLanguage].ContainsKey (key)) {
				// Logged rather than thrown, because the default-language text can still be
				// returned.
				UnityEngine.Debug.Log("localization warning: need string: "+MyLanguage.Value.ToString()+"-"+key.ToString()); //warning
				return Dictionary [DefaultLanguage] [key];
			}
			//se nao contem retorna erro
			throw new Exception ("localization error: need string: " + MyLanguage.Value.ToString () + "-" + key.ToString ());
		}
	}
}
