using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Arithmetic for the UI's expressions: numbers, names, + - * / and parentheses, with * and / before
/// + and -, left to right. A minus at the start, after "(" or after another operator is the sign of
/// what follows. GetCalcStack parses the text once; Calc evaluates the result, asking the
/// given lookup for the value of each name.
/// </summary>
public class CalcExpression
{
	public delegate float GetValueDelegate(string name);

	const string Operators = "+-*/";

	/// <summary>A sign minus in the stack: it negates the one value before it.</summary>
	const char Negate = '~';

	static int Precedence(char op)
	{
		return op == Negate ? 3 : op == '*' || op == '/' ? 2 : 1;
	}

	static bool EndsToken(char c)
	{
		return char.IsWhiteSpace(c) || Operators.IndexOf(c) >= 0 || c == '(' || c == ')';
	}

	/// <summary>
	/// The expression in evaluation (postfix) order: numbers as float, names as string, operators as
	/// char. "(2+3)*4" gives 2 3 + 4 *, "2*-3" gives 2 3 ~ *.
	/// </summary>
	public static ArrayList GetCalcStack(string expression)
	{
		ArrayList stack = new ArrayList();
		Stack<char> ops = new Stack<char>();
		int i = 0;
		bool afterOperand = false;
		while (i < expression.Length)
		{
			char c = expression[i];
			if (!EndsToken(c))
			{
				int start = i;
				while (i < expression.Length && !EndsToken(expression[i])) i++;
				string token = expression.Substring(start, i - start);
				float number;
				if (float.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) stack.Add(number);
				else stack.Add(token);
				afterOperand = true;
				continue;
			}
			if (c == '(') ops.Push(c);
			else if (c == ')')
			{
				while (ops.Peek() != '(') stack.Add(ops.Pop());
				ops.Pop();
			}
			else if (c == '-' && !afterOperand) ops.Push(Negate);
			else if (Operators.IndexOf(c) >= 0)
			{
				while (ops.Count > 0 && ops.Peek() != '(' && Precedence(ops.Peek()) >= Precedence(c)) stack.Add(ops.Pop());
				ops.Push(c);
			}
			if (!char.IsWhiteSpace(c)) afterOperand = c == ')';
			i++;
		}
		while (ops.Count > 0) stack.Add(ops.Pop());
		return stack;
	}

	/// <summary>
	/// The value of a stack from GetCalcStack; each name is replaced by what getValue returns for it.
	/// </summary>
	public static float Calc(ArrayList stack, GetValueDelegate getValue)
	{
		Stack<float> values = new Stack<float>();
		foreach (object item in stack)
		{
			if (item is float) values.Push((float)item);
			else if (item is string) values.Push(getValue((string)item));
			else if ((char)item == Negate) values.Push(-values.Pop());
			else
			{
				float b = values.Pop();
				float a = values.Pop();
				switch ((char)item)
				{
				case '+': values.Push(a + b); break;
				case '-': values.Push(a - b); break;
				case '*': values.Push(a * b); break;
				case '/': values.Push(a / b); break;
				}
			}
		}
		return values.Pop();
	}
}
