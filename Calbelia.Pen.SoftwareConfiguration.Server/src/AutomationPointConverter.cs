/*
 * Turns automation points into their action text, and action text back into automation points, for
 * both the property editors and ActivityActionSettings.SetActionValues. Lookups run against a
 * static list that the AutomationPoints setter must fill before any string conversion or
 * standard-value request, since both iterate it directly. Any text not found in that list, and a
 * null input, map to a newly built no-action point. The editor's choice list is the sorted list
 * followed by one no-action entry.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using Calbelia.PlugIns.Core.Runtime;

namespace Calbelia.Pen.SoftwareConfiguration
{
    /// <summary>
    /// AutomationPointConverter translates the codes used internally by the PlugIns
    /// client-server mechanism to strings and strings into automation points
    /// </summary>
    public class AutomationPointConverter : StringConverter
    {
        /// <summary>
        /// Shared by all converter instances; null until the AutomationPoints setter runs.
        /// </summary>
        private static AutomationPointCollection m_automationPoints;

        #region ITypeConverter Members

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if( destinationType == typeof( string ) )
            {
                return true;
            }
            else
            {
                return base.CanConvertTo( context, destinationType );
            }
        }

        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, 
            object automationPoint, Type destinationType )
        {
            if( destinationType == typeof( string ) )
            {
                // A null slot is shown with the no-action resource text instead of failing.
                if( automationPoint != null )
                {
                    return ( automationPoint as AutomationPoint ).ActionDescription;
                }
                else
                {
                    return Resources.StringNoAction;
                }
            }
            else
            {
                return base.ConvertTo( context, culture, automationPoint, destinationType );
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if( sourceType == typeof( string ) )
            {
                return true;
            }
            else
            {
                return base.CanConvertFrom( context, sourceType );
            }
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object actionDescription)
        {
            if( actionDescription == null )
            {
                return NoActionAutomationPoint;
            }
            
            if( !(actionDescription is string) )
            {
                return base.ConvertFrom( context, culture, actionDescription );
            }

            AutomationPoint automationPoint = NoActionAutomationPoint;
            // Linear search by exact, case-sensitive string equality; the first match wins, so
            // duplicate descriptions resolve to the earliest point in the list.
            foreach( AutomationPoint ap in m_automationPoints )
            {
                if( ap.ActionDescription == actionDescription as string )
                {
                    automationPoint = ap;
                    break;
                }
            }

            return automationPoint;
        }

        public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
        {
            ArrayList list = new ArrayList( m_automationPoints.Count );
            foreach( AutomationPoint p in m_automationPoints )
            {
                list.Add( p );
            }

            // Sorting happens before the no-action entry is appended, so that entry always comes
            // last whatever the comparer does.
            list.Sort( new AutomationPointIndexComparer() );
            list.Add( NoActionAutomationPoint );

            return new StandardValuesCollection( list );
        }

        #endregion

        public static AutomationPointCollection AutomationPoints
        {
            set { m_automationPoints = value; }
        }

        public static AutomationPoint NoActionAutomationPoint
        {
            // Builds a new object on every access, so two no-action values are never the same
            // reference.
            get 
            {
                return new AutomationPoint( "NoAction", Resources.StringNoAction, 
                    "NoApplicationId", "NoApplicationDescription", "NoPlugInId", Int32.MaxValue, false, false ); 
            }
        }
    }
}
