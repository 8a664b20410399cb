/*
 * Creates the parser for each kind of asset. Every getter except the image one takes the stream
 * holding the encoded data and returns a provider over it. Images are decoded per call instead,
 * through the stream passed to IImageProvider.Decode.
 */
using System.IO;

using Evtero.Graphics;
using Evtero.Particles;
using Evtero.Scene.Resource;
using Evtero.ContentV2;
using Evtero.Video;


namespace Evtero.Content
{
	public interface IContentProvidersFactory
	{
		IImageProvider				GetImageProvider();
		
		ISpriteFramesProvider 		GetSpriteFramesProvider(Stream ms);
		
		IGlyphMapProvider			GetGlyphMapProvider(Stream ms);
				
		IEffectResourceProvider		GetEffectResourceProvider(Stream ms);
		
		IAnimationProvider			GetAnimationProvider(Stream ms);
		
		ISceneResourceProvider 		GetSceneResourceProvider(Stream ms);
		
		IParticlesProvider 			GetParticlesProvider(Stream ms);
		
		IVideoDecoder 				GetVideoDecoder(Stream ms);
		
		ISoundEffectProvider		GetSoundProvider(Stream ms);
		
		ITTFProvider				GetTTFProvider(Stream ms);
		IActionsProvider			GetActionsProvider(Stream ms);
		ISceneProvider				GetSceneProvider(Stream ms);
		IStateMachineProvider 		GetStateMachineProvider(Stream ms);
		IPolylineSheetProvider 		GetPolylineSheetProvider(Stream ms);
		
		/// <summary>
		/// The generic lookups return a provider of any requested class type, with or without a
		/// source stream.
		/// </summary>
		T							GetResourceProvider<T>(Stream ms) where T : class;
		T							GetResourceProvider<T>() where T : class;
	}
}
