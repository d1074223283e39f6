using UnityEngine;

public class GlobalManager : MonoBehaviour
{
	public static GlobalManager instance;

	public VariableManager varManager;

	public AudioManager audioManager;

	public PlayServices achievementManager;

	private void Awake()
	{
		// The first instance is kept across scene loads; a copy in a later scene destroys itself.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
