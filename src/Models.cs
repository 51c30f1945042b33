/*
 * Holds the item type that MsgDetail's queries create and its list box binds to.
 */
namespace MsgSummary
{
    public class Models
    {
        public class funny
        {
            public string Msg { get; set; }
        }
    }
}
