namespace Evtero.Internal.OpenGL.GLSLSources {
	/// <summary>
	/// The sprite shader. Colors are worked on with straight alpha (a premultiplied texture is
	/// divided back first) and written premultiplied, so one blend state (One,
	/// InverseSourceAlpha) draws every kind of texture.
	/// </summary>
	public static class DefaultShader {
		public static string VertexShader = 
@"attribute vec2 av_Pos;
        uniform vec4 uv_Projection;
        #if defined TEXTURING || defined YUVTEXTURING
        attribute vec2 av_TexCoord;
        varying vec2 v_texCoord;
        #endif
        #if defined COLORING
        attribute vec4 av_Color;
        varying lowp vec4 v_color;
        #endif
        #if defined MASK
        uniform vec2 maskPosition;
        uniform vec2 maskOrigin;
        uniform mat2 maskMatrix;
        uniform vec2 maskTexCoord;
        uniform vec2 maskTexCoordScale;
        varying vec2 v_maskTexCoord;
        #endif

        void main()
        {
            gl_Position = vec4(av_Pos * uv_Projection.xy + uv_Projection.zw, 0.0, 1.0);
            #if defined TEXTURING || defined YUVTEXTURING
            v_texCoord = av_TexCoord;
            #endif
            #if defined COLORING
            v_color = av_Color;
            #endif
            #if defined MASK
            // The mask matrix takes a drawn point into the mask's own pixels.
            v_maskTexCoord = maskTexCoord + (maskMatrix * (av_Pos - maskPosition) + maskOrigin) * maskTexCoordScale;
            #endif
        }";

		public static string FragmentShader = 
@"#ifdef GL_ES
        precision mediump float;
        #endif
        #if defined TEXTURING || defined YUVTEXTURING
        uniform sampler2D us_0;
        varying vec2 v_texCoord;
        #endif
        #if defined TEXTURING2
        uniform sampler2D us_1;
        #endif
        #if defined TEXTURING3
        uniform sampler2D us_2;
        #endif
        #if defined TEXTURING4
        uniform sampler2D us_3;
        #endif
        #if defined YUVTEXTURING
        uniform sampler2D us_U;
        uniform sampler2D us_V;
        uniform vec2 uf_texFix;
        #if defined YUVALPHA
        uniform sampler2D us_A;
        #endif
        #endif
        #if defined COLORING
        varying lowp vec4 v_color;
        #endif
        #if defined MASK
        uniform sampler2D us_M;
        varying vec2 v_maskTexCoord;
        #endif
        #if defined COLOR_ADJUST
        uniform mat3 hue;
        uniform vec3 br;
        #endif
        #if defined COLOROFFSET
        uniform vec3 clrOffset;
        #endif

        void main()
        {
            vec4 color = vec4(1.0);
            #if defined YUVTEXTURING
            // Y on unit 0; U and V, which may be smaller, scaled by uf_texFix.
            float y = texture2D(us_0, v_texCoord).r;
            vec2 uvCoord = v_texCoord * uf_texFix;
            float u = texture2D(us_U, uvCoord).r - 0.5;
            float v = texture2D(us_V, uvCoord).r - 0.5;
            color.rgb = vec3(y + 1.402 * v, y - 0.344 * u - 0.714 * v, y + 1.772 * u);
            #if defined YUVALPHA
            color.a = texture2D(us_A, v_texCoord).r;
            #endif
            #elif defined TEXTURING
            color = texture2D(us_0, v_texCoord);
            #if defined ALPHATEXTURE
            color.rgb = vec3(1.0);
            #elif defined PREMULTALPHA
            if (color.a > 0.0)
                color.rgb /= color.a;
            #endif
            #endif

            #if defined COLORING
            #if defined ADD
            color.rgb += v_color.rgb;
            color.a *= v_color.a;
            #elif defined BLEND
            color.rgb = mix(color.rgb, v_color.rgb, v_color.a);
            #elif defined REPLACE
            color.rgb = v_color.rgb;
            color.a *= v_color.a;
            #else
            color *= v_color;
            #endif
            #endif

            #if defined TEXTURING2
            vec4 color1 = texture2D(us_1, v_texCoord);
            #if defined MODULATE1
            color *= color1;
            #elif defined ADD1
            color.rgb += color1.rgb;
            #endif
            #endif
            #if defined TEXTURING3
            vec4 color2 = texture2D(us_2, v_texCoord);
            #if defined MODULATE2
            color *= color2;
            #elif defined ADD2
            color.rgb += color2.rgb;
            #endif
            #endif
            #if defined TEXTURING4
            vec4 color3 = texture2D(us_3, v_texCoord);
            #if defined MODULATE3
            color *= color3;
            #elif defined ADD3
            color.rgb += color3.rgb;
            #endif
            #endif

            #if defined COLOR_ADJUST
            color.rgb = hue * color.rgb + br;
            #endif
            #if defined COLOROFFSET
            color.rgb += clrOffset;
            #endif
            color = clamp(color, 0.0, 1.0);

            #if defined MASK
            float mask = texture2D(us_M, v_maskTexCoord).a;
            #if defined MASKINVERT
            mask = 1.0 - mask;
            #endif
            color.a *= mask;
            #endif

            gl_FragColor = vec4(color.rgb * color.a, color.a);
        }";
	}
}
