/*
 * Wraps a single string in the public field named response.
 */
namespace Model.Entities
{
    public class Ent_Response
    {
        public string response;

    }
}
