/*
 * Draws a document's stroke lines as black polylines on a white 600x850 bitmap, keeping the
 * document and image for the rule manager.
 */
using System;
using System.Drawing;
using Calbelia.Pen.Document;

namespace Calbelia.Pen.DocumentRenderer
{
	public class LDocumentRenderer : MarshalByRefObject
	{
		public LDocument Document { get; private set; }
		public Image Image { get; private set; }

		public void BuildImage(LDocument doc)
		{
			Document = doc;
			Image = new Bitmap(600, 850);
			using (Graphics graphics = Graphics.FromImage(Image))
			{
				graphics.Clear(Color.White);
				foreach (string line in doc.Lines)
				{
					string[] points = line.Split(' ');
					// Points follow the keyword as x,y pairs, so "stroke 1,2 3,4 5,6" draws two
					// joined segments.
					for (int i = 2; points[0] == "stroke" && i < points.Length; i++)
						graphics.DrawLine(Pens.Black, ToPoint(points[i - 1]), ToPoint(points[i]));
				}
			}
		}

		private static Point ToPoint(string text)
		{
			string[] xy = text.Split(',');
			return new Point(int.Parse(xy[0]), int.Parse(xy[1]));
		}
	}
}
