using System.Collections;

public class CalcExpression
{
	public delegate float GetValueDelegate(string name);
	public static ArrayList GetCalcStack(string expression) { return null; }
	public static float Calc(ArrayList stack, GetValueDelegate getValue) { return 0; }
}
