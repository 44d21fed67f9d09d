/*
 * Checks signing in on the handheld client against the "pda_test" service. The right password
 * gives the operator's state and the seven screen buttons. A wrong one gives a single refusal
 * dialog, no screens and an empty state. A changed password is the one that signs in afterwards;
 * that test saves the stored user_code first and writes it back in finally, so the shared database
 * keeps 1111 for the other tests even when an assertion fails.
 */
using Xunit;

namespace tests
{
    public class ClientCoreTests : ScreenTest
    {
        [Fact]
        public void TheOperatorSignsInAndGetsTheScreens()
        {
            Hand hand = Start<Hand>("pda_test");
            hand.SignIn("1", "1111");
            Assert.Empty(hand.Dialogs());
            Assert.Equal("1 Оператор, store 1 Магазин, till 1", hand.State());
            // One button per screen: count, transfer, fiscal reports, the two printers' settings, receipt, cash desk.
            Assert.Equal(new[] { "Ревизия", "Прехвърляне между складове", "Фискални отчети", "Фискален принтер", "Нефискален принтер",
                "Приемане на стока", "Каса" }, hand.Screens());
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Hand hand = Start<Hand>("pda_test");
            hand.SignIn("1", "1112");
            Assert.Equal(new[] { "Въведената информация за потребител или парола е невалидна." }, hand.Dialogs());
            Assert.Empty(hand.Screens());
            // After a refusal the state holds zero numbers and empty names, so nothing from an
            // earlier session is kept.
            Assert.Equal("0 , store 0 , till 0", hand.State());
        }

        [Fact]
        public void AChangedPasswordIsTheOneThatSignsIn()
        {
            // Read before the change, so the finally block can restore the exact stored form.
            object code = TestEnv.Scalar("select user_code from users where user_idnumb = 1");
            Hand hand = Start<Hand>("pda_test");
            hand.SignIn("1", "1111");
            try
            {
                // 2222's stored form is printable; Mono's service refuses the control character in 1111's.
                Assert.True(hand.ChangePassword("2222"));
                Assert.True(hand.SignsIn("1", "2222"));
            }
            finally
            {
                TestEnv.Query("update users set user_code = @P0 where user_idnumb = 1", code);
            }
        }
    }
}
