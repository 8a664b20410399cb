namespace Evtero.Internal.OpenGL.GLSLSources {
	public static class Blur {
		public static string VertexShader = 
@"attribute vec2 av_Pos;
        uniform vec2 v_size;
        uniform vec4 uv_Projection;        
        attribute vec2 av_TexCoord;
        varying lowp vec2 v_texCoord;

        #if defined R1
            varying lowp vec2 v_blurTexCoords1;
            varying lowp vec2 v_blurTexCoords2;
            #if defined R2
                varying lowp vec2 v_blurTexCoords3;
                varying lowp vec2 v_blurTexCoords4;
                #if defined R3
                    varying lowp vec2 v_blurTexCoords5;
                    varying lowp vec2 v_blurTexCoords6;
                    #if defined R4
                        varying lowp vec2 v_blurTexCoords7;
                        varying lowp vec2 v_blurTexCoords8;
                        #if defined R5
                            varying lowp vec2 v_blurTexCoords9;
                            varying lowp vec2 v_blurTexCoords10;
                            #if defined R6
                                varying lowp vec2 v_blurTexCoords11;
                                varying lowp vec2 v_blurTexCoords12;
                                #if defined R7
                                    varying lowp vec2 v_blurTexCoords13;
                                    varying lowp vec2 v_blurTexCoords14;
                                #endif
                            #endif
                        #endif
                    #endif
                #endif
            #endif
        #endif

        void main()
        {
            gl_Position = vec4(av_Pos * uv_Projection.xy + uv_Projection.zw, 0, 1);
            v_texCoord = av_TexCoord;
            #if defined R1
            v_blurTexCoords1= v_texCoord - v_size;
            v_blurTexCoords2 = v_texCoord + v_size;
                #if defined R2
                v_blurTexCoords3 = v_texCoord - v_size * 2.0;
                v_blurTexCoords4 = v_texCoord + v_size * 2.0;
                    #if defined R3
                    v_blurTexCoords5 = v_texCoord - v_size * 3.0;
                    v_blurTexCoords6 = v_texCoord + v_size * 3.0;
                        #if defined R4
                        v_blurTexCoords7 = v_texCoord - v_size * 4.0;
                        v_blurTexCoords8 = v_texCoord + v_size * 4.0;
                            #if defined R5
                            v_blurTexCoords9 = v_texCoord - v_size * 5.0;
                            v_blurTexCoords10 = v_texCoord + v_size * 5.0;
                                #if defined R6
                                v_blurTexCoords11 = v_texCoord - v_size * 6.0;
                                v_blurTexCoords12 = v_texCoord + v_size * 6.0;
                                    #if defined R7
                                    v_blurTexCoords13 = v_texCoord - v_size * 7.0;
                                    v_blurTexCoords14 = v_texCoord + v_size * 7.0;
                                    #endif
                                #endif
                            #endif
                        #endif
                    #endif
                #endif
            #endif
        }";

		public static string FragmentShader = 
@"uniform sampler2D us_0;
        #ifdef REPLACE
        uniform lowp vec3 incolor;
        #endif
        varying lowp vec2 v_texCoord;
        #if defined R7
            const lowp float gausCoeff0 = 0.15998;
            const lowp float gausCoeff1 = 0.14768;
            const lowp float gausCoeff2 = 0.11617;
            const lowp float gausCoeff3 = 0.07787;
            const lowp float gausCoeff4 = 0.04448;
            const lowp float gausCoeff5 = 0.02165;
            const lowp float gausCoeff6 = 0.00898;
            const lowp float gausCoeff7 = 0.00317;
        #else
            #if defined R6
                const lowp float gausCoeff0 = 0.16100;
                const lowp float gausCoeff1 = 0.14862;
                const lowp float gausCoeff2 = 0.11691;
                const lowp float gausCoeff3 = 0.07836;
                const lowp float gausCoeff4 = 0.04476;
                const lowp float gausCoeff5 = 0.02178;
                const lowp float gausCoeff6 = 0.00903;
            #else
                #if defined R5
                    const lowp float gausCoeff0 = 0.16396;
                    const lowp float gausCoeff1 = 0.15136;
                    const lowp float gausCoeff2 = 0.11906;
                    const lowp float gausCoeff3 = 0.07981;
                    const lowp float gausCoeff4 = 0.04558;
                    const lowp float gausCoeff5 = 0.02219;
                #else
                    #if defined R4
                        const lowp float gausCoeff0 = 0.17158;
                        const lowp float gausCoeff1 = 0.15839;
                        const lowp float gausCoeff2 = 0.12459;
                        const lowp float gausCoeff3 = 0.08351;
                        const lowp float gausCoeff4 = 0.04770;
                    #else
                        #if defined R3
                            const lowp float gausCoeff0 = 0.18968;
                            const lowp float gausCoeff1 = 0.17509;
                            const lowp float gausCoeff2 = 0.13773;
                            const lowp float gausCoeff3 = 0.09232;
                        #else
                            #if defined R2
                                const lowp float gausCoeff0 = 0.23263;
                                const lowp float gausCoeff1 = 0.21475;
                                const lowp float gausCoeff2 = 0.16892;
                            #else
                                #if defined R1
                                    const lowp float gausCoeff0 = 0.35134;
                                    const lowp float gausCoeff1 = 0.32432;
                                #else
                                    const lowp float gausCoeff0 = 1.0;
                                #endif
                            #endif
                        #endif
                    #endif
                #endif
            #endif
        #endif

        #if defined R1
            varying lowp vec2 v_blurTexCoords1;
            varying lowp vec2 v_blurTexCoords2;
            #if defined R2
                varying lowp vec2 v_blurTexCoords3;
                varying lowp vec2 v_blurTexCoords4;
                #if defined R3
                    varying lowp vec2 v_blurTexCoords5;
                    varying lowp vec2 v_blurTexCoords6;
                    #if defined R4
                        varying lowp vec2 v_blurTexCoords7;
                        varying lowp vec2 v_blurTexCoords8;
                        #if defined R5
                            varying lowp vec2 v_blurTexCoords9;
                            varying lowp vec2 v_blurTexCoords10;
                            #if defined R6
                                varying lowp vec2 v_blurTexCoords11;
                                varying lowp vec2 v_blurTexCoords12;
                                #if defined R7
                                    varying lowp vec2 v_blurTexCoords13;
                                    varying lowp vec2 v_blurTexCoords14;
                                #endif
                            #endif
                        #endif
                    #endif
                #endif
            #endif
        #endif
         
        void main()
        {
            lowp vec4 color = texture2D(us_0, v_texCoord)*gausCoeff0;
            #if defined R1
            color += texture2D(us_0, v_blurTexCoords1)*gausCoeff1;
            color += texture2D(us_0, v_blurTexCoords2)*gausCoeff1;
                #if defined R2
                color += texture2D(us_0, v_blurTexCoords3)*gausCoeff2;
                color += texture2D(us_0, v_blurTexCoords4)*gausCoeff2;
                    #if defined R3
                    color += texture2D(us_0, v_blurTexCoords5)*gausCoeff3;
                    color += texture2D(us_0, v_blurTexCoords6)*gausCoeff3;
                        #if defined R4
                        color += texture2D(us_0, v_blurTexCoords7)*gausCoeff4;
                        color += texture2D(us_0, v_blurTexCoords8)*gausCoeff4;
                            #if defined R5
                            color += texture2D(us_0, v_blurTexCoords9)*gausCoeff5;
                            color += texture2D(us_0, v_blurTexCoords10)*gausCoeff5;
                                #if defined R6
                                color += texture2D(us_0, v_blurTexCoords11)*gausCoeff6;
                                color += texture2D(us_0, v_blurTexCoords12)*gausCoeff6;
                                    #if defined R7
                                    color += texture2D(us_0, v_blurTexCoords13)*gausCoeff7;
                                    color += texture2D(us_0, v_blurTexCoords14)*gausCoeff7;
                                    #endif
                                #endif
                           #endif
                        #endif
                    #endif
                #endif
            #endif
        #if defined REPLACE
            #if defined PREMULTALPHA
                color.rgb = incolor.rgb * color.a;
            #else
                color.rgb = incolor.rgb;
            #endif
        #endif    
        gl_FragColor = color;
        }";
	}

}
