/*
 * Draws incidents on map tiles as layered dot markers with a pulsing ring, and shows a popup
 * balloon when the user clicks near one. The layer keeps the incident table from the incident
 * manager singleton. Each refresh swaps in the new table and bumps a generation counter. Render
 * reprojects a tile's points only when the tile's stored generation differs or the tile is dirty.
 * The tile manager's animate callback steps a shared animation index that Render reads to size the
 * rings and pick their pens. A tile click finds the closest incident within a zoom-dependent
 * distance and opens or closes the balloon; the balloon's open button raises IncidentClicked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using org.fentetix.cmcf.gis.engine;
using org.fentetix.client.gui;
using org.fentetix.client.ws;
using IncidentAPI = org.fentetix.client.ws.IncidentAPI;
using org.fentetix.client.common;
using log4net;

namespace org.fentetix.client.incidents
{
	public class IncidentLayer : PointLayer
	{

		//
		// For incident clicking
		//
		public delegate void IncidentClickedEventHandler(
			object sender, string id);
		public delegate void IncidentClickedExtEventHandler(
			object sender, IncidentAPI.Incident incident);

		/// <summary>
		/// Closes the balloon if it still exists and swallows any exception, so callers never see a
		/// failure here; the field keeps its reference, and UpdateClickedIncident disposes it
		/// later.
		/// </summary>
		public override void CloseUIElements()
		{
			try
			{
				if (myIncidentBalloon != null &&
					!myIncidentBalloon.IsDisposed)
				{
					myIncidentBalloon.Close();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copied to the balloon's open-button visibility only when a balloon is created, so a
		/// change affects only balloons opened afterwards.
		/// </summary>
		private bool myAllowOpenIncidentByClick = false;
		public bool AllowOpenIncidentByClick
		{
			get { return myAllowOpenIncidentByClick; }
			set { myAllowOpenIncidentByClick = value; }
		}

		/// <summary>
		/// Steps through 17, 19, 21, 23, 25, 27 and wraps back to 17 in myTileManager_Animate;
		/// Render uses it both as a ring diameter and to choose the ring pens.
		/// </summary>
		private int myAnimationIndex = 0;

		private SolidBrush myBrush1;

		private SolidBrush myBrush2;

		private SolidBrush myBrush3;

		private Pen myCirclePen;

		/// <summary>
		/// Id of the incident whose balloon is open; passed to IncidentClicked when the balloon's
		/// open button is pressed.
		/// </summary>
		private string myClickedIncidentID = null;

		private int myDashedLineAnimationIndex = 0;

		private Pen myDashedLinePen;

		private MapWindowsBalloon myIncidentBalloon = null;

		private IncidentSelectionType myIncidentSelectType;

		/// <summary>
		/// Replaced as a whole by the manager's table in Initialize and on each refresh; its values
		/// are read as IncidentAPI.Incident by LoadPoints.
		/// </summary>
		private Hashtable myIncidents;

		/// <summary>
		/// Starts at 1 and is incremented on each refresh or UpdateGeneration; any tile whose
		/// PointsGeneration differs is reprojected on its next Render.
		/// </summary>
		private int myIncidentsGeneration;

		private bool myInitialized = false;

		private SolidBrush myMIBrush1;

		private SolidBrush myMIBrush2;

		private SolidBrush myMIBrush3;

		private Pen myMICirclePen;

		private Pen myMIPen1;

		private Pen myMIPen2;

		private Pen myMIPen3;

		/// <summary>
		/// Compared with incidentId in LoadPoints to flag the green marker; because points reload
		/// only on a generation change or a dirty tile, call UpdateGeneration after changing this.
		/// </summary>
		private string myMyIncidentId = null;
		public string MyIncidentId
		{
			get { return myMyIncidentId; }
			set { myMyIncidentId = value; }
		}

		private SolidBrush myNewBrush1;

		private SolidBrush myNewBrush2;

		private SolidBrush myNewBrush3;

		private Pen myNewCirclePen;

		private Pen myNewPen1;

		private Pen myNewPen2;

		private Pen myNewPen3;

		private Pen myPen1;

		private Pen myPen2;

		private Pen myPen3;

		/// <summary>
		/// Subscribes to manager refreshes and copies the current incident table before creating
		/// the pens and brushes used by Render.
		/// </summary>
		public IncidentLayer(string name)
			: base(name)
		{
			myImagedBased = false;
			myInitialized = false;
			FiresUpdate = true;
			Animation = true;
			myIncidents = new Hashtable();
			myIncidentsGeneration = 1;
			IncidentManager.GetInstance().IncidentsRefreshed +=
				new IncidentManager.IncidentsRefreshedEventHandler
				(IncidentLayer_IncidentsRefreshed);


			// Initialize some stuff.
			Initialize();
			myAnimationIndex = 17;
			// Each palette has three pens of one RGB that fade from alpha 180 to 100 to 50, plus a
			// solid outer brush and two lighter inner brushes at alpha 220.
			myPen1 = new Pen(Color.FromArgb(180, 0, 138, 255), 2f);
			myPen2 = new Pen(Color.FromArgb(100, 0, 138, 255), 2f);
			myPen3 = new Pen(Color.FromArgb(50, 0, 138, 255), 2f);
			myBrush1 = new SolidBrush(Color.FromArgb(0, 138, 255));
			myBrush2 = new SolidBrush(Color.FromArgb(220, 99, 201, 255));
			myBrush3 = new SolidBrush(Color.FromArgb(220, 237, 255, 255));

			myMIPen1 = new Pen(Color.FromArgb(180, 54, 161, 80), 2f);
			myMIPen2 = new Pen(Color.FromArgb(100, 54, 161, 80), 2f);
			myMIPen3 = new Pen(Color.FromArgb(50, 54, 161, 80), 2f);
			myMIBrush1 = new SolidBrush(Color.FromArgb(54, 161, 80));
			myMIBrush2 = new SolidBrush(Color.FromArgb(220, 145, 218, 163));
			myMIBrush3 = new SolidBrush(Color.FromArgb(220, 231, 247, 234));


			myNewPen1 = new Pen(Color.FromArgb(180, 163, 139, 54), 2f);
			myNewPen2 = new Pen(Color.FromArgb(100, 163, 139, 54), 2f);
			myNewPen3 = new Pen(Color.FromArgb(50, 163, 139, 54), 2f);
			myNewBrush1 = new SolidBrush(Color.FromArgb(163, 139, 54));
			myNewBrush2 = new SolidBrush(Color.FromArgb(220, 216, 200, 141));
			myNewBrush3 = new SolidBrush(Color.FromArgb(220, 243, 239, 222));

			// Dash pattern 4,2 is in pen widths; myTileManager_Animate shifts its DashOffset to
			// make the dashed ring crawl.
			myDashedLinePen = new Pen(Color.Black, 2f);
			myDashedLinePen.DashStyle = DashStyle.Dash;
			myDashedLinePen.DashPattern = new float[] { 4, 2 };
		}

		~IncidentLayer()
		{
			// Removing a fresh delegate instance works because delegates compare equal by target
			// and method.
			IncidentManager.GetInstance().IncidentsRefreshed -=
				new IncidentManager.IncidentsRefreshedEventHandler
				(IncidentLayer_IncidentsRefreshed);
		}

		public event IncidentClickedEventHandler IncidentClicked;

		//
		// for incident clicking
		//
		public IncidentSelectionType IncidentSelectType
		{
			set { myIncidentSelectType = value; }
			get { return myIncidentSelectType; }
		}

		public MapWindowsBalloon IncidentBalloon
		{
			get { return myIncidentBalloon; }
		}


		public override void Dispose()
		{
			IncidentManager.GetInstance().IncidentsRefreshed -=
				new IncidentManager.IncidentsRefreshedEventHandler
				(IncidentLayer_IncidentsRefreshed);
			base.Dispose();
		}

		public override void Render(
			TileLayerImage tli, Tile tile, Graphics g, bool animate)
		{
			if (!myInitialized)
				Initialize();

			// Clipped to the tile because LoadPoints keeps points up to Gutter pixels outside it,
			// and their markers must not paint past the tile's edge.
			g.Clip = new Region(new Rectangle(tile.Left, tile.Top,
				tile.Width, tile.Height));
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// Reprojects only when incidents changed since this tile was loaded or the tile was
			// marked dirty; otherwise the cached helper list is reused.
			if (tli.PointsGeneration != myIncidentsGeneration ||
				tli.IsTileDirty == true)
			{
				LoadPoints(tli, tile);
			}

			int intIndex = 0;
			for (intIndex = 0; intIndex < tli.PointsHelperList.Count; intIndex++)
			{
				IncidentRenderHelper pointHelper = (IncidentRenderHelper)tli.PointsHelperList[intIndex];

				// Index 17 or 19 picks the alpha-180 pens, 21 or 23 the alpha-100 pens, and 25 or
				// 27 the alpha-50 pens, so each ring fades as the cycle advances.
				if (myAnimationIndex > 16 && myAnimationIndex < 21)
				{
					myCirclePen = myPen1;
					myMICirclePen = myMIPen1;
					myNewCirclePen = myNewPen1;
				}
				else
				{
					if (myAnimationIndex > 20 && myAnimationIndex < 25)
					{
						myCirclePen = myPen2;
						myMICirclePen = myMIPen2;
						myNewCirclePen = myNewPen2;
					}
					else
					{
						myCirclePen = myPen3;
						myMICirclePen = myMIPen3;
						myNewCirclePen = myNewPen3;
					}
				}

				// If it is my incident.
				if (pointHelper.IsMyIncident)
				{
					// Fill it.
					g.FillEllipse(
						myMIBrush1,
						tile.Left + pointHelper.Point.X - 5,
						tile.Top + pointHelper.Point.Y - 5,
						11,
						11);
					// The fills build the dot from an 11 px outer disc through a 7 px disc to a 3
					// px core, positioned at the tile origin plus the helper's tile-relative
					// point.
					g.FillEllipse(
						myMIBrush2,
						tile.Left + pointHelper.Point.X - 4,
						tile.Top + pointHelper.Point.Y - 4,
						7,
						7);
					g.FillEllipse(
						myMIBrush3,
						tile.Left + pointHelper.Point.X - 2,
						tile.Top + pointHelper.Point.Y - 2,
						3,
						3);


					// This ring shrinks over the cycle: its diameter is 27-(index-17), 27 px at
					// index 17 and 17 px at index 27. It is centred by subtracting half the
					// diameter with integer division, e.g. 27/2 = 13.
					if (animate)
					{
						// Draw the circle.
						g.DrawEllipse(
							myMICirclePen,
							tile.Left +
							pointHelper.Point.X - (27 - (myAnimationIndex - 17)) / 2,
							tile.Top +
							pointHelper.Point.Y - (27 - (myAnimationIndex - 17)) / 2,
							27 - (myAnimationIndex - 17),
							27 - (myAnimationIndex - 17));

						// draw black border.
						if (myIncidentSelectType == IncidentSelectionType.Dashed)
						{
							// A fixed 66 px dashed ring centred by subtracting 33, drawn only
							// while animating with the Dashed selection type.
							g.DrawEllipse(
								myDashedLinePen,
								tile.Left +
								pointHelper.Point.X - 33,
								tile.Top +
								pointHelper.Point.Y - 33,
								66,
								66);
						}
					}
				}
				else
				{
					// Incidents activated less than 300 seconds ago blink. Their dot is drawn only
					// on frames where the index is 21 to 27, or on every frame when not animating.
					DateTime dateTime = DateTime.Now;
					if ((dateTime - pointHelper.CreateDate).TotalSeconds < 300)
					{
						if (myAnimationIndex > 20 || !animate)
						{
							// Fill it.
							g.FillEllipse(
								myBrush1,
								tile.Left + pointHelper.Point.X - 5,
								tile.Top + pointHelper.Point.Y - 5,
								11,
								11);
							g.FillEllipse(
								myBrush2,
								tile.Left + pointHelper.Point.X - 4,
								tile.Top + pointHelper.Point.Y - 4,
								7,
								7);
							g.FillEllipse(
								myBrush3,
								tile.Left + pointHelper.Point.X - 2,
								tile.Top + pointHelper.Point.Y - 2,
								3,
								3);
						}

						// This ring grows over the cycle, with a diameter equal to the index (17
						// to 27 px) and centred by index/2.
						if (animate)
						{
							// Draw the circle.
							g.DrawEllipse(
								myCirclePen,
								tile.Left +
								pointHelper.Point.X - myAnimationIndex / 2,
								tile.Top +
								pointHelper.Point.Y - myAnimationIndex / 2,
								myAnimationIndex,
								myAnimationIndex);
						}
					}
					else
					{
						// Fill it.
						g.FillEllipse(
							myBrush1,
							tile.Left + pointHelper.Point.X - 5,
							tile.Top + pointHelper.Point.Y - 5,
							11,
							11);
						// Older incidents get a steady dot and the same growing ring.
						g.FillEllipse(
							myBrush2,
							tile.Left + pointHelper.Point.X - 4,
							tile.Top + pointHelper.Point.Y - 4,
							7,
							7);
						g.FillEllipse(
							myBrush3,
							tile.Left + pointHelper.Point.X - 2,
							tile.Top + pointHelper.Point.Y - 2,
							3,
							3);

						if (animate)
						{
							// Draw the circle.
							g.DrawEllipse(
								myCirclePen,
								tile.Left +
								pointHelper.Point.X - myAnimationIndex / 2,
								tile.Top +
								pointHelper.Point.Y - myAnimationIndex / 2,
								myAnimationIndex,
								myAnimationIndex);
						}
					}
				}
			}

			// Resets to an infinite region so later drawing on this Graphics is not limited to the
			// tile.
			g.Clip = new Region();
		}

		/// <summary>
		/// A non-null id replaces any open balloon with a new one near the cursor. A null id clears
		/// the clicked id and closes and disposes the balloon.
		/// </summary>
		public void UpdateClickedIncident(string id, string displyaID, string createDate, string name)
		{
			if (id != null)
			{
				myClickedIncidentID = id;

				if (myIncidentBalloon != null ){
					myIncidentBalloon.Close ();
					myIncidentBalloon.Dispose ();
					myIncidentBalloon = null;
				}

				myIncidentBalloon = new MapWindowsBalloon();
				myIncidentBalloon.ShowInTaskbar = false;				
				myIncidentBalloon.OpenClicked += new MethodInvoker(myIncidentBalloon_OpenClicked);
				
				myIncidentBalloon.SetIncidentInfo(id, displyaID, createDate, name, null);

				// Fix the open incident button.
				myIncidentBalloon.OpenIncidentButtonVisible = myAllowOpenIncidentByClick;

				// Display the popup.
				Point point;
				// Control.MousePosition is in screen coordinates; the balloon is placed 2 px right
				// of and below the cursor.
				point = new Point(Control.MousePosition.X + 2,
					Control.MousePosition.Y + 2);
				myIncidentBalloon.Show(point);
			}
			else
			{
				myClickedIncidentID = null;

				if (myIncidentBalloon != null)
				{
					myIncidentBalloon.OpenClicked -= new MethodInvoker(myIncidentBalloon_OpenClicked);
					myIncidentBalloon.Close();
					myIncidentBalloon.Dispose();
					myIncidentBalloon = null;
				}
			}
		}

		/// <summary>
		/// Forces every tile to reproject on its next Render, for example after MyIncidentId
		/// changes.
		/// </summary>
		public void UpdateGeneration()
		{
			myIncidentsGeneration++;
		}

		//
		// For incident clicking
		//
		protected void FireIncidentClicked(string id)
		{
			// Invokes each subscriber separately. A handler's exception is logged and does not
			// stop the rest, and the outer catch swallows anything else.
			try
			{
				// Check if the delegate is empty.
				if (IncidentClicked != null)
				{
					// Get the invocation list.
					Delegate[] delegates = IncidentClicked.GetInvocationList();

					// Loop through the invocation list and fire up
					// all the events in it.
					foreach (Delegate d in delegates)
					{
						IncidentClickedEventHandler c =
							(IncidentClickedEventHandler)d;
						try
						{
							bool delegateIsControl = false;
							Control delegateControl = null;

							// Check to see if the target is
							// a control. In that case we want to
							// delegate the event to the BeginInvoke
							// method.
							if (c.Target is Control)
							{
								// A live control target that needs invoking gets the call posted
								// asynchronously to its thread via BeginInvoke; every other
								// target, including disposed controls, is called synchronously.
								delegateControl = c.Target as Control;
								if (delegateControl != null &&
									!delegateControl.IsDisposed &&
									delegateControl.InvokeRequired)
									delegateIsControl = true;
							}

							// Delegate the event.
							if (delegateIsControl)
								delegateControl.BeginInvoke(c, this, id);
							else
								c(this, id);
						}
						catch (Exception ex)
						{
							TileLayer.myLog.Error(
								"FireIncidentClicked delegate failed.", ex);
						}
					}
				}
			}
			catch { }
		}

		//
		// Load the points onto an image.
		//
		protected override void LoadPoints(
			TileLayerImage tli, Tile tile)
		{
			// Lock the incidents.
			lock (myIncidents)
			{
				// Clear the current points.
				tli.PointsHelperList.Clear();

				// Draw an incident on the tile.
				foreach (IncidentAPI.Incident incident in
					myIncidents.Values)
				{
					if (incident.latitude != null &&
						incident.longitude != null &&
						incident.latitude.Trim() != "" &&
						incident.longitude.Trim() != "")
					{
						double latitude = 0.0;
						double longitude = 0.0;
						try
						{
							latitude = Convert.ToDouble(
								incident.latitude);
							longitude = Convert.ToDouble(
								incident.longitude);
						}
						catch
						{
							continue;
						}

						// Linear projection into tile pixels. With Longitude1 -80, Longitude2 -79
						// and width 256, longitude -79.5 gives 0.5*256 = 128. With Latitude1 40,
						// Latitude2 39 and height 256, latitude 39.75 gives y 64 from the top. The
						// int cast truncates toward zero.
						int x =
							(int)((longitude - tile.Longitude1) /
							(tile.Longitude2 - tile.Longitude1) * tile.Width);
						int y =
							(int)((tile.Latitude1 - latitude) /
							(tile.Latitude1 - tile.Latitude2) * tile.Height);

						// Keeps points up to Gutter pixels outside the tile, so a marker centred
						// in a neighbouring tile still paints its overlapping part inside this
						// tile's clip.
						if (x >= -Gutter && x <= tile.Width + Gutter &&
							y >= -Gutter && y <= tile.Height + Gutter)
						{
							Point point = new Point(x, y);
							IncidentRenderHelper pointHelper = new IncidentRenderHelper();
							pointHelper.Point = point;
							// Parse the create date.
							DateTime dateTime;

							// The activation time is turned into a string and reparsed. If that
							// fails, CreateDate keeps the helper's default. ToLocalTime treats a
							// non-Local parsed value as UTC.
							if (DateTime.TryParse(incident.incidentActivationTime.ToString(), out dateTime))
							{
								// Convert UTC time to local time.

								dateTime = TimeZone.CurrentTimeZone.ToLocalTime(dateTime);


								pointHelper.CreateDate = dateTime;
							}

							// Check if the incident is my incident.
							if (incident.incidentId == MyIncidentId)
							{
								// Set it to my incident.
								pointHelper.IsMyIncident = true;
							}
							else
							{
								// Set it to not my incident.
								pointHelper.IsMyIncident = false;
							}

							tli.PointsHelperList.Add(pointHelper);
						}
					}
				}
				// Stamps the current generation and clears the dirty flag, so Render skips
				// reloading until incidents change again.
				tli.PointsGeneration = myIncidentsGeneration;
				tli.IsTileDirty = false;
			}
		}

		//
		// Animate event.
		//
		protected override void myTileManager_Animate()
		{
			// From 17 the index goes 19, 21, 23, 25, 27, then 29 exceeds 27 and resets to 17.
			myAnimationIndex += 2;
			if (myAnimationIndex > 27)
				myAnimationIndex = 17;

			if (myIncidentSelectType == IncidentSelectionType.Dashed)
			{
				lock (myMIPen1)
				{
					// While the Dashed selection is active, the offset cycles 0, 2, 4; setting the
					// counter to -1 lets the increment below return it to 0.
					if (myDashedLineAnimationIndex == 0)
					{
						myDashedLinePen.DashOffset = 0;
					}
					if (myDashedLineAnimationIndex == 1)
					{
						myDashedLinePen.DashOffset = 2;
					}
					if (myDashedLineAnimationIndex == 2)
					{
						myDashedLinePen.DashOffset = 4;
						myDashedLineAnimationIndex = -1;
					}
				}
				myDashedLineAnimationIndex++;
			}
		}

		//
		// Click tile.
		//
		protected override void myTileManager_ClickTile(
			object sender, double latitude, double longitude, Tile tile)
		{
			IncidentAPI.Incident incident;

			// Set the search distance.
			double limit = 0.001;
			// Search distance is in the same coordinate units as latitude and longitude. Zoom
			// levels not listed, such as 9 or 12, keep the 0.001 default.
			switch (TileManager.ZoomLevel)
			{
				case 8:
					limit = 0.03;
					break;
				case 10:
					limit = 0.0275;
					break;
				case 11:
					limit = 0.014;
					break;
				case 13:
					limit = 0.004;
					break;
				case 14:
					limit = 0.00175;
					break;
				case 16:
					limit = 0.0007;
					break;
			}

			// Attempt to find the incident.
			incident = IncidentManager.GetInstance().
				FindClosestIncident(latitude, longitude, limit);

			// If we could not find one, then close
			// the balloon.
			if (incident == null)
			{
				// A miss closes any open balloon instead of leaving a stale one.
				UpdateClickedIncident(null, null, null, null);
				return;
			}

			// Parse the create date.
			DateTime dateTime;
			// Shows the local activation time as M/d/yy HH:mm:ss, or "N/A" when it cannot be
			// parsed.
			if (DateTime.TryParse(incident.incidentActivationTime.ToString(), out dateTime))
			{
				// Convert UTC time to local time.
				dateTime = 	TimeZone.CurrentTimeZone.ToLocalTime(dateTime);
				dateTime.ToString("M/d/yy HH:mm:ss");
				UpdateClickedIncident(
					incident.incidentId, incident.incidentDisplayId, dateTime.ToString("M/d/yy HH:mm:ss"), incident.incidentName);
			}
			else
			{
				UpdateClickedIncident(
					incident.incidentId, incident.incidentDisplayId, "N/A", incident.incidentName);
			}

		}

		//
		// Event handler called when the incident manager
		// has posted new incidents.
		//
		private void IncidentLayer_IncidentsRefreshed(object sender, EventArgs e)
		{
			// Swaps in the manager's table and bumps the generation together, then requests a
			// redraw outside the lock.
			lock (myIncidents)
			{
				myIncidents = IncidentManager.GetInstance().Incidents;
				myIncidentsGeneration++;
			}

			FireUpdateLayerEvent();
		}

		//
		// Initializes the layer.
		//
		private void Initialize()
		{
			// Called from the constructor and again from Render if the flag is still false; it
			// only copies the manager's current table.
			lock (myIncidents)
			{
				myIncidents = IncidentManager.GetInstance().Incidents;
			}
			myInitialized = true;
		}

		private void myIncidentBalloon_OpenClicked()
		{
			// Unhooks, raises IncidentClicked with the stored id and drops the reference without
			// disposing; the next UpdateClickedIncident creates a fresh balloon.
			myIncidentBalloon.OpenClicked -= new MethodInvoker(myIncidentBalloon_OpenClicked);
			FireIncidentClicked(myClickedIncidentID);
			myIncidentBalloon = null;
		}
	}
}
