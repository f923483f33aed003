using UnityEngine;

/// <summary>
/// Ui define manager.
/// </summary>
public class UiDefineManager
{
	private static UiDefineManager _instance;
	private const float Wide = 1280f;
	private const float High = 720f;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static UiDefineManager Instance
	{
		get
		{
			return _instance ?? (_instance = new UiDefineManager());
		}
		set { _instance = value; }
	}

	/// <summary>
	/// Gets the nativer.
	/// </summary>
	/// <value>The nativer.</value>
	public Vector2 Nativer
	{
		get
		{
			// Reference size over screen size per axis: on 1920x1080 this gives (0.667, 0.667).
			return new Vector2(Wide/Screen.width, High/Screen.height);
		}
		// Assignments are ignored.
		set { }
	}
}
