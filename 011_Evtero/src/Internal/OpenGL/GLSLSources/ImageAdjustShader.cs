namespace Evtero.Internal.OpenGL.GLSLSources {
	/// <summary>
	/// Fragment shader of the single-adjustment programs, used with DefaultShader's vertex
	/// shader. HUE, SATURATION, BRIGHTNESS and CONTRAST each turn on one step, applied in that
	/// order; like the default shader it works with straight alpha and writes premultiplied.
	/// </summary>
	public static class ImageAdjustShader {
		public static string FragmentShader = 
@"#ifdef GL_ES
        precision mediump float;
        #endif
        #if defined TEXTURING
        uniform sampler2D us_0;
        varying vec2 v_texCoord;
        #endif
        #if defined COLORING
        varying lowp vec4 v_color;
        #endif
        #if defined HUE
        uniform mat3 hue;
        #endif
        #if defined SATURATION
        uniform float sat;
        uniform vec3 yconv;
        #endif
        #if defined BRIGHTNESS
        uniform vec3 br;
        #endif
        #if defined CONTRAST
        uniform float ctr;
        uniform vec3 middle;
        #endif

        void main()
        {
            vec4 color = vec4(1.0);
            #if defined TEXTURING
            color = texture2D(us_0, v_texCoord);
            #if defined ALPHATEXTURE
            color.rgb = vec3(1.0);
            #elif defined PREMULTALPHA
            if (color.a > 0.0)
                color.rgb /= color.a;
            #endif
            #endif
            #if defined COLORING
            color *= v_color;
            #endif

            #if defined HUE
            color.rgb = hue * color.rgb;
            #endif
            #if defined SATURATION
            // sat keeps part of the color, yconv adds the rest as gray.
            color.rgb = color.rgb * sat + vec3(dot(color.rgb, yconv));
            #endif
            #if defined BRIGHTNESS
            color.rgb += br;
            #endif
            #if defined CONTRAST
            color.rgb = color.rgb * ctr + middle;
            #endif
            color = clamp(color, 0.0, 1.0);

            gl_FragColor = vec4(color.rgb * color.a, color.a);
        }";
	}
}
