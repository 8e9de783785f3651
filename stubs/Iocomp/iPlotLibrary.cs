// Stand-in for the commercial ActiveX instrument controls, written from the program's uses:
// the plot's channel and toolbar, as the program reaches them through AxiPlotX.
namespace iPlotLibrary
{
    // One trace of the plot. It keeps at most RingBufferSize points (0 = no limit), dropping the
    // oldest; AddXY appends a point and may be called from any thread.
    public interface IiPlotChannelX
    {
        int RingBufferSize { get; set; }
        void AddXY(double x, double y);
    }

    // The plot's toolbar buttons, pressed from code.
    public interface IiPlotToolBarX
    {
        // Back to auto-scaling over all points.
        void DoButtonClickResume();
        // Twice the visible x span, around the same centre.
        void DoButtonClickZoomOut();
        // Half the visible x span, around the same centre.
        void DoButtonClickZoomIn();
        // Switches zoom-box mode on or off: while on, a box dragged with the left button becomes the view.
        void DoButtonClickZoomBox();
    }
}
