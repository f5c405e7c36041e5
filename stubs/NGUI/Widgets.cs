// Stand-in for the NGUI widget kit's widgets, under its names: UIWidget (size, alpha, kept aspect
// ratio), UITexture, UILabel, UIButton and UIDragObject. They keep the widget state the game reads and
// writes; nothing is drawn, and dragging is input, which the tests play by moving and messaging objects.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight
	}

	[SerializeField] int m_Width = 100;
	[SerializeField] int m_Height = 100;
	[SerializeField] float m_Alpha = 1f;
	[SerializeField] AspectRatioSource m_Keep = AspectRatioSource.Free;
	[SerializeField] float m_Aspect = 1f;

	/// <summary>
	/// Setting it to other than Free keeps the current ratio of width to height from then on.
	/// </summary>
	public AspectRatioSource keepAspectRatio {
		get { return m_Keep; }
		set {
			m_Keep = value;
			m_Aspect = (float)m_Width / m_Height;
		}
	}

	/// <summary>
	/// With the aspect ratio kept, the height follows the width.
	/// </summary>
	public int width {
		get { return m_Width; }
		set {
			m_Width = value;
			if (m_Keep != AspectRatioSource.Free) {
				m_Height = (int)Math.Round (value / m_Aspect);
			}
		}
	}

	/// <summary>
	/// With the aspect ratio kept, the width follows the height.
	/// </summary>
	public int height {
		get { return m_Height; }
		set {
			m_Height = value;
			if (m_Keep != AspectRatioSource.Free) {
				m_Width = (int)Math.Round (value * m_Aspect);
			}
		}
	}

	/// <summary>
	/// Kept within 0..1.
	/// </summary>
	public float alpha {
		get { return m_Alpha; }
		set { m_Alpha = Math.Max (0f, Math.Min (1f, value)); }
	}

	public virtual void MakePixelPerfect ()
	{
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public float fillAmount = 1f;

	/// <summary>
	/// The widget takes the texture's own size.
	/// </summary>
	public override void MakePixelPerfect ()
	{
		if (mainTexture != null) {
			AspectRatioSource keep = keepAspectRatio;
			keepAspectRatio = AspectRatioSource.Free;
			width = mainTexture.width;
			height = mainTexture.height;
			keepAspectRatio = keep;
		}
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIDragObject : MonoBehaviour
{
}
