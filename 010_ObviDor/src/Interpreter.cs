public partial class Interpreter
{
	private void PushShortConstant2()
	{
		short value = this.source.NextSignedId();
		this.valueStack.Emit(new ShortValue(value));
	}

	private void MultiplyDoubles()
	{
		Operand operand = this.valueStack.NextOperand();
		double num = this.valueStack.NextOperand().GetDouble();
		double num2 = operand.GetDouble();
		this.valueStack.Emit(new DoubleValue(num * num2));
	}

	private void DivideFloats()
	{
		// The first operand taken is the divisor; float division by zero gives infinity or NaN,
		// not an exception.
		Operand arg = this.valueStack.NextOperand();
		float num = this.valueStack.NextOperand().GetSingle();
		float num2 = arg.GetSingle();
		this.valueStack.Emit(new FloatLiteral(num / num2));
	}
}
