/*
 * Display-side rendering interface with ready and lost events, display mode changes, and frame and
 * swap events. It also exposes the rendering API, screen size and refresh rate, and swaps buffers.
 */
using System;

namespace Evtero.Graphics
{
    public interface IGraphicsAdapter
    {
    	event Action AdapterReady;
    	event Action AdapterLost;
        
        event Action<DisplayMode> DisplayModeChange;    	
        event Action BeginFrame;
        event Action SwappingBuffers;            
          	
    	RenderingApi RenderingApi { get; }
    	Size ScreenSize { get; }
    	float ScreenRefreshRate { get; }
    	DisplayMode CurrentDisplayMode { get; }
    	
    	void SwapBuffers();    	    	    	
    }
}
