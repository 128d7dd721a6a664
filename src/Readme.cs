using System;
using UnityEngine;

/// <summary>
/// Stores information about a README file.
/// Allows you to create a file and view it in the inspector as if it was an asset, e.g. info about the package or tutorial
/// </summary>
public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    [Serializable]
    public class Section
    {
        /// <summary>
        /// Each section holds a heading, body text, a link label and its url.
        /// </summary>
        public string heading, text, linkText, url;
    }
}
