// Stand-in for 2D Toolkit (tk2d): a small replacement with no rendering. A sprite keeps the name
// of the sprite it shows, a text mesh the text it shows, an animator plays clips by time.
using System;
using System.Linq;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);
	/// <summary>The shown sprite's name.</summary>
	public string spriteName;
	public void SetSprite(string nombre) => spriteName = nombre;
	// A sprite is drawn by a renderer on its object.
	void Awake() { if (GetComponent<Renderer>() == null) gameObject.AddComponent<Renderer>(); }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	/// <summary>The shown text: text as it stood at the last Commit.</summary>
	public string mostrado = "";
	public void Commit() => mostrado = text;
}

/// <summary>A clip as the sprite library gives it: its frames and frame rate.</summary>
public class tk2dSpriteAnimationClip
{
	public string name;
	public int frames = 8;
	public float fps = 12;
	public bool loop;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	/// <summary>The clips of this animator's library; another name plays with the default length.</summary>
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public tk2dSpriteAnimationClip actual;
	float tiempo;
	bool terminado;
	public int CurrentFrame
	{
		get
		{
			if (actual == null) return 0;
			int f = (int)(tiempo * actual.fps);
			return actual.loop ? f % actual.frames : Math.Min(f, actual.frames - 1);
		}
	}
	public void Play(string clip) => PlayFromFrame(clip, 0);
	public void PlayFromFrame(int frame) => PlayFromFrame(actual?.name ?? "", frame);
	public void PlayFromFrame(string clip, int frame)
	{
		actual = clips.FirstOrDefault(c => c.name == clip) ?? new tk2dSpriteAnimationClip { name = clip };
		tiempo = frame / actual.fps;
		terminado = false;
	}
	void Update()
	{
		if (actual == null || terminado) return;
		tiempo += Time.deltaTime;
		if (!actual.loop && tiempo * actual.fps >= actual.frames)
		{
			terminado = true;
			AnimationCompleted?.Invoke(this, actual);
		}
	}
}
