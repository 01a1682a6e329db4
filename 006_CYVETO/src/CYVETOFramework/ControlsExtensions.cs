/*
 * Merges several images into one with GDI+. The first entry's image is cloned as the canvas, and
 * each later entry is drawn onto it in array order at its rounded offset. MergeImageParameters
 * carries, for each layer, the image, its opacity, a colour to treat as transparent and the
 * offset. Fully opaque layers are drawn plainly and the others go through a colour matrix and a
 * colour key. Any exception inside the merge is caught, and the method returns the canvas as drawn
 * so far, or null if the clone failed.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using CYVETO.Sys;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Mutable value type: reading an element from the array copies all fields, so changing that
    /// copy does not change the array element.
    /// </summary>
    public struct MergeImageParameters
    {
        private float mAlpha;
        private System.Drawing.Image mImage;
        private System.Drawing.Color mColor;
        private float mOffsetX;
        private float mOffsetY;

        public static MergeImageParameters Default
        {
            get
            {
                // Alpha 1 sends a layer down the plain drawing path, where ClearColor is never
                // used. Image is null, so MergeImages throws on it unless an image is assigned
                // first.
                return new MergeImageParameters(1, null, Color.FromArgb(255, 0, 128, 128), 0, 0);
            }
        }

        public MergeImageParameters(float Alpha, Image Image, Color ClearColor, float OffsetX, float OffsetY)
        {
            mAlpha = Alpha;
            mImage = Image;
            mColor = ClearColor;
            mOffsetX = OffsetX;
            mOffsetY = OffsetY;
        }

        public float OffsetX
        {
            get
            {
                return mOffsetX;
            }
            set
            {
                mOffsetX = value;
            }
        }

        public float OffsetY
        {
            get
            {
                return mOffsetY;
            }
            set
            {
                mOffsetY = value;
            }
        }

        public float Alpha
        {
            get
            {
                return mAlpha;
            }
            set
            {
                mAlpha = value;
            }
        }

        public Image Image
        {
            get
            {
                return mImage;
            }
            set
            {
                mImage = value;
            }
        }

        public Color ClearColor
        {
            get
            {
                return mColor;
            }
            set
            {
                mColor = value;
            }
        }
    }

    public static class cDrawingUtils
    {        
        /// <summary>
        /// Params must not be null, because Length is read outside the try; an empty array returns
        /// null. The first entry's Alpha, ClearColor and offsets are ignored, and the canvas keeps
        /// the first image's size, so any part of a layer that lies beyond it is clipped.
        /// </summary>
        public static System.Drawing.Image MergeImages(MergeImageParameters[] Params)
        {
            Image base_image = null;

            if (Params.Length > 0)
            {
                try
                {
                    // Cloning leaves the caller's first image unchanged; the result is a separate
                    // image object that the caller receives.
                    base_image = (Image)Params[0].Image.Clone();

                    using (Graphics mGraphicsOnSource = Graphics.FromImage(base_image))
                    {
                        using (ImageAttributes mAttributes = new ImageAttributes())
                        {
                            for (int i = 1; i < Params.Length; i++)
                            {
                                // The comparison is exact, so only an Alpha of exactly 1 takes the
                                // plain path; 0.999 goes through the colour matrix.
                                if (Params[i].Alpha == 1)
                                {                                
                                    // Offsets pass through Convert.ToInt32, which rounds halves to
                                    // even: 2.5 becomes 2 and 3.5 becomes 4.
                                    mGraphicsOnSource.DrawImageUnscaledAndClipped(Params[i].Image, new Rectangle(Convert.ToInt32(Params[i].OffsetX), Convert.ToInt32(Params[i].OffsetY), Params[i].Image.Width, Params[i].Image.Height));
                                }
                                else
                                {
                                    // This is the identity matrix except for the alpha row, which
                                    // multiplies each source pixel's alpha by Alpha. With Alpha
                                    // 0.5, a pixel of alpha 255 is drawn at about 127.
                                    float[][] mColorMatrix = new float[][]{
                                        new float[] {1.0F, 0.0F, 0.0F, 0.0F, 0.0F},
                                        new float[] {0.0F, 1.0F, 0.0F, 0.0F, 0.0F},
                                        new float[] {0.0F, 0.0F, 1.0F, 0.0F, 0.0F},
                                        new float[] {0.0F, 0.0F, 0.0F, Params[i].Alpha, 0.0F},
                                        new float[] {0.0F, 0.0F, 0.0F, 0.0F, 1.0F}};


                                    // One ImageAttributes object is shared by all layers, but both
                                    // the key and the matrix are set again before every
                                    // translucent draw. Pixels that exactly match ClearColor
                                    // become fully transparent.
                                    mAttributes.SetColorKey(Params[i].ClearColor, Params[i].ClearColor);
                                    mAttributes.SetColorMatrix(new ColorMatrix(mColorMatrix), ColorMatrixFlag.Default, ColorAdjustType.Default);

                                 
                                    mGraphicsOnSource.DrawImage(Params[i].Image,
                                                                new Rectangle(Convert.ToInt32(Params[i].OffsetX), Convert.ToInt32(Params[i].OffsetY), Params[i].Image.Width, Params[i].Image.Height), 
                                                                0, 
                                                                0,
                                                                Params[i].Image.Width,
                                                                Params[i].Image.Height,
                                                                GraphicsUnit.Pixel, 
                                                                mAttributes);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return base_image;
        }
    }
}
