using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// What a cache download fetches: characters, situation characters and games.
/// </summary>
public class DownloadObj
{
    private List<Character> characters;

    public List<Character> Characters
    {
        get { return characters; }
        set { characters = value; }
    }
    private List<Character> siCharacters;

    public List<Character> SiCharacters
    {
        get { return siCharacters; }
        set { siCharacters = value; }
    }
    private List<MiniGame> games;

    public List<MiniGame> Games
    {
        get { return games; }
        set { games = value; }
    }
}
