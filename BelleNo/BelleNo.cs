/*
 * Declares an empty public class named BelleNo in the BelleNo namespace.
 */
namespace BelleNo;

public class BelleNo
{
}
