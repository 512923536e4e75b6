/*
 * Checks that the main window shows with its title and is disposed when it closes. It also runs
 * short programs through Interpreter: 6×7 with dmul, 7÷2 and 7÷0 with fdiv, and sipush's sign and
 * byte order.
 */
using ObviDor.Forms;
using Xunit;

namespace Tests
{
    public class ObviDorTests
    {
        [Fact]
        public void MainWindowOpensAndCloses()
        {
            var form = new MainForm();
            form.Show();
            Assert.True(form.Visible);
            Assert.Equal("ObviDor", form.Text);
            form.Close();
            Assert.True(form.IsDisposed);
        }

        private static Interpreter.Operand Run(params byte[] code)
        {
            return new Interpreter(code).Run();
        }

        [Fact]
        public void DmulMultipliesTwoShortConstantsAsDoubles()
        {
            Assert.Equal(42.0, Run(0x11, 0x00, 0x06, 0x11, 0x00, 0x07, 0x6B).GetDouble());
        }

        [Fact]
        public void FdivDividesTheSecondOperandByTheFirst()
        {
            Assert.Equal(3.5f, Run(0x11, 0x00, 0x07, 0x11, 0x00, 0x02, 0x6E).GetSingle());
            // Dividing by a zero constant gives positive infinity rather than an exception,
            // because float division does so.
            Assert.Equal(float.PositiveInfinity, Run(0x11, 0x00, 0x07, 0x11, 0x00, 0x00, 0x6E).GetSingle());
        }

        [Fact]
        public void SipushReadsASignedBigEndianShort()
        {
            Assert.Equal(-3.0, Run(0x11, 0xFF, 0xFD).GetDouble());
            // The bytes 01 02 give 1×256+2 = 258.
            Assert.Equal(258.0, Run(0x11, 0x01, 0x02).GetDouble());
        }
    }
}
