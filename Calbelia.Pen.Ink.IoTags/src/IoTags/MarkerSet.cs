/*
 * Keeps one MarkerList per marker type, built on first request with the forbidden strokes removed,
 * and records the markers that callers validate. A validated stroke is taken out of that type's
 * candidate list, so later requests no longer offer it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Calbelia.Pen.PageEditor;
using Calbelia.Pen.Ink.HandwrittenData;
namespace Calbelia.Pen.Ink.IoTags {
	public class MarkerSet {
		public MarkerSet(GraphicsPage graphicsPage, IStroke[] forbiddenStrokes) {
			m_graphicsPage = graphicsPage;
			m_candidateMarkerLists = new Hashtable();
			m_validatedMarkersList = new ArrayList();
			m_forbiddenStrokes = forbiddenStrokes;
		}
		public ArrayList GetCandidateMarkers(MarkerList.MarkerType markerType, MarkerList.SortDirection sortDirection) {
			if (!m_candidateMarkerLists.ContainsKey(markerType)) {
				AddMarkerList(markerType);
			}
			return (m_candidateMarkerLists[markerType] as MarkerList).GetStrokes(MarkerList.SortDirection.PreferredMarkerFirst);
		}
		/// <summary>
		/// Removes the stroke only from the list of the given type, if that list exists. The stroke
		/// is added to the validated list once, even if it is validated again.
		/// </summary>
		public void ValidateMarker(MarkerList.MarkerType markerType, IStroke stroke) {
			if(m_candidateMarkerLists.ContainsKey(markerType)){
				(m_candidateMarkerLists[markerType] as MarkerList).Strokes.Remove(stroke);
			}

			if (!m_validatedMarkersList.Contains(stroke)) {
				m_validatedMarkersList.Add(stroke);
			}
		}
		private void AddMarkerList(MarkerList.MarkerType markerType) {
			MarkerList strokes = new MarkerList(m_graphicsPage, markerType);

			// Remove markers already validated
			foreach (IStroke validatedMarker in this.m_forbiddenStrokes) {
				if (strokes.Strokes.Contains(validatedMarker)) {
					strokes.Strokes.Remove(validatedMarker);
				}
			}

			m_candidateMarkerLists.Add(markerType, strokes);
		}
		private GraphicsPage m_graphicsPage;
		private Hashtable m_candidateMarkerLists;
		private ArrayList m_validatedMarkersList;
		private IStroke[] m_forbiddenStrokes;
	}
}
