/*
 * Reads JSON for the client in two ways. LoadFile or LoadString stores a top-level array, and the
 * GetKey methods look up a path in the first object of that array and convert the result.
 * ParseEntity handles a separate message object: it reads its "players" array into PlayerInfo
 * records and passes the count and then the records to the ship screen. FindTokens walks any token
 * tree and collects the values of every property with a given name, at any depth.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace spacechatclient
{
    public class jsonreader
    {

        /// <summary>
        /// Holds the array from the last load; it is set to null when a file fails to parse.
        /// </summary>
        Newtonsoft.Json.Linq.JArray jarray;
        /// <summary>
        /// Stores the path of the last loaded file; LoadString sets it to empty.
        /// </summary>
        String fullpath;

        public jsonreader()
        {

        }

        public void LoadFile(string _path)
        {
            fullpath = _path;
            using (System.IO.StreamReader readFile = new System.IO.StreamReader(_path))
            {
                string allText = readFile.ReadToEnd();
                try
                {
                    jarray = Newtonsoft.Json.Linq.JArray.Parse(allText);
                }
                catch (Exception e)
                {
                    // A malformed file is logged rather than thrown, and the reader is left with
                    // no array.
                    Console.WriteLine(String.Format("Problem in JSON file.\n\nFile:\n{0}\n\nError:\n{1}", _path, e.Message));
                    jarray = null;
                }
            }
        }

        public void LoadString(string _text){
            fullpath = String.Empty;
            // Unlike LoadFile, this method does not catch parse errors, so they reach the caller.
            jarray = Newtonsoft.Json.Linq.JArray.Parse(_text);
        }

        public void ParseEntity(string _text)
        {

            Console.WriteLine("RAW DATA {0}", _text);


            JObject joResponse = JObject.Parse(_text);

            int count = joResponse["players"].Count();
            // The count is reported even when it is zero, but UpdatePlayers is only called when
            // there is at least one player.
            Globals.shipScreen.UpdatePlayerCount(count);

            if (count > 0)
            {
                PlayerInfo[] p = new PlayerInfo[count];

                for (int i = 0; i < count; i++)
                {
                    p[i] = new PlayerInfo();
                    p[i].name = (string)joResponse["players"][i]["name"];
                    
                    // Players without a currentInput entry keep whatever velocity PlayerInfo
                    // defaults to.
                    if(joResponse["players"][i]["currentInput"] != null){
                        float velX = (float)joResponse["players"][i]["currentInput"]["x"];
                        float velY = (float)joResponse["players"][i]["currentInput"]["y"];

                        p[i].velocityX = velX;
                        // The input y is negated, so a positive input y becomes upward motion on
                        // SFML's downward-growing y axis.
                        p[i].velocityY = -velY;
                    }
                }

                Globals.shipScreen.UpdatePlayers(p);
            }
        }

        private JToken FindToken(JObject obj)
        {
            // The loop returns on the first child object, so any later objects are never looked
            // at.
            foreach (JObject parent in obj.Children<JObject>())
            {
                JObject parentObj = JObject.Parse(parent.ToString());

                JToken outToken = parentObj.SelectToken("players");
                return outToken;
            }

            return null;
        }


        public List<JToken> FindTokens(JToken containerToken, string name)
        {
            List<JToken> matches = new List<JToken>();
            FindTokens(containerToken, name, matches);
            return matches;
        }

        /// <summary>
        /// Searches depth first: a matching property's value is added first, and then its own
        /// contents are searched, so nested matches are collected too. Primitive tokens end the
        /// recursion.
        /// </summary>
        private void FindTokens(JToken containerToken, string name, List<JToken> matches)
        {
            if (containerToken.Type == JTokenType.Object)
            {
                foreach (JProperty child in containerToken.Children<JProperty>())
                {
                    if (child.Name == name)
                    {
                        matches.Add(child.Value);
                    }
                    FindTokens(child.Value, name, matches);
                }
            }
            else if (containerToken.Type == JTokenType.Array)
            {
                foreach (JToken child in containerToken.Children())
                {
                    FindTokens(child, name, matches);
                }
            }
        }

        private JToken GetToken(string keyname)
        {
            foreach (JObject parent in jarray.Children<JObject>())
            {
                // Parsing the object's text again gives a separate object to run SelectToken on.
                JObject parentObj = JObject.Parse(parent.ToString());

                // SelectToken takes a path such as a.b and returns null when nothing matches.
                JToken outToken = parentObj.SelectToken(keyname);
                return outToken;
            }
            return null;
        }

        public int GetKeyInt(string keyname)
        {
            JToken rtn = GetToken(keyname);
            // Relies on the token's explicit conversion operator, which also applies to
            // GetKeyString and GetKeyFloat below.
            return (int)rtn;
        }

        public string GetKeyString(string keyname)
        {
            JToken rtn = GetToken(keyname);
            return (string)rtn;
        }

        public float GetKeyFloat(string keyname)
        {
            JToken rtn = GetToken(keyname);
            return (float)rtn;
        }

    }
}
