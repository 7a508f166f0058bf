/*
 * Delegates user-limit initialization to Singletons.SingletonHolder070, passing this instance and
 * the edition name, and returns its result.
 */
namespace WELRENIX
{
    internal partial class ERPV3IITop_99_0 : BasePhoneInterface
    {
        public override bool Initial_Belrator_UserLimitNew(string EditionName)
        {
            return Singletons.SingletonHolder070.InitialUserLimitNew(this, null, EditionName);
        }
    }
}
