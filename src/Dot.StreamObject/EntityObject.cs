namespace Dot.StreamObject
{
    /// <summary>
    /// Base of every entity: a row of one table, mapped by [AttributeMapping] on its properties.
    /// </summary>
    public class EntityObject
    {
        /// <summary>
        /// SaveChanges reads this flag: true produces an UPDATE by key, false an INSERT.
        /// </summary>
        private bool _Verified = false;

        // true once loaded from or saved to the database
        public bool Verified
        {
            get { return _Verified; }
            set { _Verified = value; }
        }
    }
}
