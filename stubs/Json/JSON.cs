// Stand-in for the Procurios JSON decoder: System.Text.Json parses, the result is given as
// Hashtable, ArrayList, double, string, bool or null.
using System.Collections;
using System.Text.Json;

namespace Procurios.Public
{
	public static class JSON
	{
		public static object JsonDecode(string json)
		{
			try
			{
				// A null string throws ArgumentNullException here, which the JsonException catch
				// does not take, unlike Procurios JSON, which gives null.
				using (JsonDocument doc = JsonDocument.Parse(json))
					return Convert(doc.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Hashtable table = new Hashtable();
					foreach (JsonProperty p in e.EnumerateObject())
						table[p.Name] = Convert(p.Value);
					return table;
				case JsonValueKind.Array:
					ArrayList list = new ArrayList();
					foreach (JsonElement item in e.EnumerateArray())
						list.Add(Convert(item));
					return list;
				case JsonValueKind.Number:
					return e.GetDouble();
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
