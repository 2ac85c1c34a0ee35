/// <summary>
/// Pool of the markers a wrong tap shows; they carry the tag "WrongAnswer".
/// </summary>
public class WrongAnswerObjectPooler : ObjectPooler {

	public static WrongAnswerObjectPooler instance;

	void Awake()
	{
		instance = this;
	}
}
