/*
 * Interprets a byte array one opcode at a time. CodeReader hands out single bytes and big-endian
 * shorts, and Run dispatches each opcode. The operations push Operand objects onto ValueStack, and
 * the top of that stack is the result once the bytes run out. Each Operand can give itself as a
 * double or a float, so a constant pushed as a short can feed either kind of arithmetic.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Runs code of three instructions on a value stack: sipush (0x11, a signed 16-bit big-endian
/// constant), dmul (0x6B) and fdiv (0x6E).
/// </summary>
public partial class Interpreter
{
	private readonly CodeReader source;
	private readonly ValueStack valueStack = new ValueStack();

	public Interpreter(byte[] code)
	{
		this.source = new CodeReader(code);
	}

	/// <summary>Runs the code to its end and returns the operand on top of the stack.</summary>
	public Operand Run()
	{
		// With empty code the loop never runs, and the final Pop throws InvalidOperationException,
		// as Stack<T>.Pop does on an empty stack.
		while (!this.source.AtEnd)
		{
			byte opcode = this.source.NextByte();
			switch (opcode)
			{
				case 0x11: this.PushShortConstant(); break;
				case 0x6B: this.MultiplyDoubles(); break;
				case 0x6E: this.DivideFloats(); break;
				default: throw new InvalidOperationException("Unknown opcode 0x" + opcode.ToString("X2"));
			}
		}
		return this.valueStack.Pop();
	}

	public abstract class Operand
	{
		public abstract double GetDouble();
		public abstract float GetSingle();
	}

	private sealed class ShortValue : Operand
	{
		private readonly short value;
		public ShortValue(short value) { this.value = value; }
		public override double GetDouble() { return this.value; }
		public override float GetSingle() { return this.value; }
		public override string ToString() { return this.value.ToString(); }
	}

	private sealed class DoubleValue : Operand
	{
		private readonly double value;
		public DoubleValue(double value) { this.value = value; }
		public override double GetDouble() { return this.value; }
		/// <summary>
		/// Narrowing to float can lose digits, and a double beyond float's range becomes infinity.
		/// </summary>
		public override float GetSingle() { return (float)this.value; }
		public override string ToString() { return this.value.ToString(); }
	}

	private sealed class FloatValue : Operand
	{
		private readonly float value;
		public FloatValue(float value) { this.value = value; }
		public override double GetDouble() { return this.value; }
		public override float GetSingle() { return this.value; }
		public override string ToString() { return this.value.ToString(); }
	}

	private sealed class CodeReader
	{
		private readonly byte[] code;
		private int position;
		public CodeReader(byte[] code) { this.code = code; }
		public bool AtEnd { get { return this.position >= this.code.Length; } }
		/// <summary>
		/// Reading past the array throws IndexOutOfRangeException, as when sipush is followed by
		/// fewer than two bytes.
		/// </summary>
		public byte NextByte() { return this.code[this.position++]; }
		/// <summary>
		/// C# evaluates the left NextByte first, so the first byte is the high one: FF FD gives
		/// 0xFFFD, which the cast to short turns into -3.
		/// </summary>
		public short NextShort() { return (short)((this.NextByte() << 8) | this.NextByte()); }
	}

	private sealed class ValueStack
	{
		private readonly Stack<Operand> operands = new Stack<Operand>();
		public void Push(Operand operand) { this.operands.Push(operand); }
		public Operand Pop() { return this.operands.Pop(); }
	}
}
