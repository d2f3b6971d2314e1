/*
 * Declares two preview calls for a light device, one taking a data string and one taking a state
 * number.
 */
namespace BelleNo;

public interface IRGBLightDevice
{
    bool PreviewNewState(string preViewData, bool beginEnd);

    bool PreviewState(int statenum, bool startPrev);
}
