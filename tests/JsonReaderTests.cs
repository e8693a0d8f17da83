/*
 * Checks jsonreader: keys come from the first object of an array, a parse error propagates from
 * LoadString but is printed by LoadFile, and FindTokens searches every depth.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace spacechatclient.Tests
{
	public class JsonReaderTests
	{
		[Fact]
		public void ReadsKeysOfTheFirstObjectReportsBadJsonAndFindsTokensAtAnyDepth ()
		{
			jsonreader reader = new jsonreader ();
			reader.LoadString ("[{\"resolutionx\": 800, \"url\": \"http://localhost:1\", \"speed\": 0.5}, {\"resolutionx\": 1}]");
			Assert.Equal (800, reader.GetKeyInt ("resolutionx"));
			Assert.Equal ("http://localhost:1", reader.GetKeyString ("url"));
			Assert.Equal (0.5f, reader.GetKeyFloat ("speed"));
			Assert.Throws<JsonReaderException> (() => reader.LoadString ("[{"));

			string path = Path.GetTempFileName ();
			File.WriteAllText (path, "[{");
			StringWriter output = new StringWriter ();
			Console.SetOut (output);
			reader.LoadFile (path);
			// Puts back a standard output, so later output does not go into the StringWriter.
			Console.SetOut (new StreamWriter (Console.OpenStandardOutput ()) { AutoFlush = true });
			Assert.Contains ("Problem in JSON file", output.ToString ());
			Assert.Throws<NullReferenceException> (() => reader.GetKeyInt ("resolutionx"));

			JToken tokens = JToken.Parse ("{\"name\": 1, \"a\": [{\"b\": {\"name\": {\"name\": 2}}}]}");
			// The tree holds three name keys: the top one, the one under b, and the one nested
			// inside that.
			Assert.Equal (3, reader.FindTokens (tokens, "name").Count);
		}
	}
}
