/*
 * Declares an empty HelpID class with no members in this namespace.
 */
namespace LANNOLOR.UA.Data
{
    class HelpID
    {
    }
}
