/*
 * Checks that ExpressionValidator accepts a well-formed expression silently and that a malformed
 * one makes it show a warning and return false.
 */
using System.Windows.Forms;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    public class ExpressionTests
    {
        [Fact]
        public void ValidatesAgainstTheCurrentServerAndWarnsAboutAnInvalidExpression()
        {
            // The server is a static property, so it is set before the validator is created and
            // used for every Validate call.
            ExpressionValidator.CurrentServer = StandInServer.LoggedOn();
            ExpressionValidator validator = new ExpressionValidator();
            using (Form owner = new Form())
            {
                Assert.True(validator.Validate(owner, "ReactorTemp > 50 AND ReactorLevel < 80"));

                bool valid = true;
                string said = null;
                // The warning is modal, so Validate is run inside ModalDialogs.Answer, which
                // records the text and presses OK.
                ModalDialogs.Answer(() => valid = validator.Validate(owner, "ReactorTemp > AND ReactorLevel"),
                    box => { said = ModalDialogs.Text(box); ModalDialogs.Press("OK")(box); });
                Assert.False(valid);
                Assert.Contains("The expression is not valid for the current server.", said);
            }
        }
    }
}
