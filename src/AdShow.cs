/// <summary>
/// A serializable name and number, one entry of DataInfo's banner and full-screen lists.
/// </summary>
[System.Serializable]
public class AdShow {
	public string name;
	public int number;

	public AdShow(string name, int number) {
		this.name = name;
		this.number = number;
	}
}
