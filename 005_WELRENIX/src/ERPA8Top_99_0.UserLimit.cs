/*
 * Passes the user-limit setup for an edition straight to the base implementation.
 */
namespace WELRENIX
{
    internal partial class ERPA8Top_99_0 : BasePhoneInterface
    {
        public override bool Initial_Belrator_UserLimitNew(string EditionName)
        {
            // The base class's result is returned unchanged.
            return base.Initial_Belrator_UserLimitNew(EditionName);
        }
    }
}
