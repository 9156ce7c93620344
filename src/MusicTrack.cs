using UnityEngine;

/// <summary>
/// A music track playing: the instance of its view ("Music/game0"), whose AudioSource carries the
/// clip.
/// </summary>
public class MusicTrack
{
    private readonly string _name;
    private readonly GameObject _view;
    private readonly AudioSource _source;

    public MusicTrack(string name, GameObject view)
    {
        _name = name;
        _view = view;
        _source = view.GetComponent<AudioSource>();
    }

    public string Name
    {
        get { return _name; }
    }

    public GameObject View
    {
        get { return _view; }
    }

    public AudioSource Source
    {
        get { return _source; }
    }
}
