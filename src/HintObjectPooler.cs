/// <summary>
/// Pool of the markers a hint shows; they carry the tag "Hint".
/// </summary>
public class HintObjectPooler : ObjectPooler {

	public static HintObjectPooler instance;

	void Awake()
	{
		instance = this;
	}
}
