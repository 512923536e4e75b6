public partial class Interpreter
{
	private void PushShortConstant()
	{
		this.valueStack.Push(new ShortValue(this.source.NextShort()));
	}

	private void MultiplyDoubles()
	{
		// The right operand sits on top of the stack, so it is popped before the left.
		Operand right = this.valueStack.Pop();
		double left = this.valueStack.Pop().GetDouble();
		this.valueStack.Push(new DoubleValue(left * right.GetDouble()));
	}

	private void DivideFloats()
	{
		// Divisor is popped first; swapping the pops would invert the quotient. Float division by
		// zero yields infinity or NaN rather than throwing.
		Operand divisor = this.valueStack.Pop();
		float dividend = this.valueStack.Pop().GetSingle();
		this.valueStack.Push(new FloatValue(dividend / divisor.GetSingle()));
	}
}
