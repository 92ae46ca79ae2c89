/*
 * Header part with the two tax numbers and the invoice number. Process first lets the base borrow
 * the footer's marked line if none was seen, then runs FindAddresses, FindAfms and FindInvNum in
 * that order.
 */
namespace Tools
{
    public abstract class HeaderDataBase : BaseData
    {
        /// <summary>
        /// The two tax numbers.
        /// </summary>
        public (string, string) Afms { get; private set; }

        public string InvNum { get; private set; }

        protected abstract void FindAddresses();

        protected abstract (string, string) FindAfms();

        protected abstract string FindInvNum();

        public override void Process(BaseData b = null)
        {
            base.Process(b);
            FindAddresses();
            Afms = FindAfms();
            InvNum = FindInvNum();
        }
    }
}
