// Stand-in for the Unity engine: SystemLanguage, the languages the game knows.
namespace UnityEngine;

public enum SystemLanguage { English, German, French, Italian, Spanish, Portuguese }
