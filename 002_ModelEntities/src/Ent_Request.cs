/*
 * Wraps a single string in the public field named request.
 */
namespace Model.Entities
{
    public class Ent_Request
    {
        public string request;

    }
}
