public class WordManager
{
	public string GetWord(string key) { return key; }
}
