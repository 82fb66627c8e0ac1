/*
 * Converts objects between the HandwrittenData model classes and the Sdk wrapper classes, with one
 * IAdapterFactory for each kind of object. Each factory lists, through Adapters, the interface
 * types it can produce, and GetAdapter takes an object plus one of those types. A HandwrittenData
 * object asked for a HandwrittenData interface comes back as itself. Asked for an Sdk interface,
 * it comes back inside a newly built Sdk wrapper. An Sdk wrapper asked for an Sdk interface comes
 * back as itself, and asked for a HandwrittenData interface it yields the value of its Base
 * property. Every other pairing returns null, and since the factories hold no fields, calls may
 * come in any order.
 */
using System;

using Calbelia.ExtensionInterface;

using Calbelia.Pen.Ink.Sdk;


namespace Calbelia.Pen.Ink.HandwrittenData
{
    /// <summary>
    /// Handles areas. IArea and ILssArea are grouped on each side, so for a given object, asking
    /// for either one gives the same result.
    /// </summary>
    class AreaAdapterFactory : IAdapterFactory
    {
        /// <summary>
        /// A new array is built on every read, so a caller that changes the returned array does not
        /// change what later reads return.
        /// </summary>
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IArea),
                    typeof(HandwrittenData.ILssArea),
                    typeof(Sdk.IArea),
                    typeof(Sdk.ILssArea)
                };
            }
        }

        /// <summary>
        /// Types are compared with Equals, so only an exact match with a listed interface counts,
        /// and any other interface the object may implement falls through to null. For example, an
        /// Area asked for Sdk.ILssArea fails the HandwrittenData test, passes the Sdk test and gets
        /// a new Sdk.Area.
        /// </summary>
        public object GetAdapter(object obj, Type adapter)
        {
            // Unqualified Area resolves to HandwrittenData.Area, because members of the enclosing
            // namespace are found before types imported by the using directive for Sdk; the same
            // lookup applies to the other unqualified class names in this file.
            if (obj is Area)
            {
                if (adapter.Equals(typeof(HandwrittenData.IArea))
                    || adapter.Equals(typeof(HandwrittenData.ILssArea)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IArea))
                    || adapter.Equals(typeof(Sdk.ILssArea)))
                {
                    // A wrapper is constructed on each call, so two requests for the same Area
                    // give two distinct Sdk.Area objects that are not reference-equal.
                    return new Sdk.Area((HandwrittenData.Area)obj);
                }
            }
            // Reached when obj is not an Area, or when it is one but adapter matched neither group
            // above.
            if (obj is Sdk.Area)
            {
                if (adapter.Equals(typeof(HandwrittenData.IArea))
                    || adapter.Equals(typeof(HandwrittenData.ILssArea)))
                {
                    // The result is whatever BaseArea returns; no new object is made on this path.
                    return ((Sdk.Area)obj).BaseArea;
                }
                else if (adapter.Equals(typeof(Sdk.IArea))
                    || adapter.Equals(typeof(Sdk.ILssArea)))
                {
                    return obj;
                }
            }
            // Null means this factory cannot adapt the pair: either obj is of neither area type,
            // or adapter is not one of the four listed types.
            return null;
        }
    }

    /// <summary>
    /// Handles area lists. Each side has a single interface, so each branch tests one type.
    /// </summary>
    class AreaListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IAreaList),
                    typeof(Sdk.IAreaList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is AreaList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IAreaList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IAreaList)))
                {
                    // Builds a new Sdk.AreaList around the list on each call; the requested
                    // interface fixes which wrapper class is used.
                    return new Sdk.AreaList((HandwrittenData.AreaList)obj);
                }
            }
            if (obj is Sdk.AreaList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IAreaList)))
                {
                    // Unwraps through BaseAreaList instead of building a HandwrittenData object.
                    return ((Sdk.AreaList)obj).BaseAreaList;
                }
                else if (adapter.Equals(typeof(Sdk.IAreaList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The Sdk side offers only the general IStrokeList, while the HandwrittenData side accepts
    /// both IAreaStrokeList and IStrokeList. PageStrokeListAdapterFactory lists the same
    /// HandwrittenData.IStrokeList and Sdk.IStrokeList, so which factory answers depends on obj's
    /// runtime type, because each factory returns null for objects it does not test for.
    /// </summary>
    class AreaStrokeListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IAreaStrokeList),
                    typeof(HandwrittenData.IStrokeList),
                    typeof(Sdk.IStrokeList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is AreaStrokeList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IAreaStrokeList))
                    || adapter.Equals(typeof(HandwrittenData.IStrokeList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IStrokeList)))
                {
                    // An Sdk.IStrokeList request on an AreaStrokeList always produces an
                    // Sdk.AreaStrokeList, never the page variant.
                    return new Sdk.AreaStrokeList((HandwrittenData.AreaStrokeList)obj);
                }
            }
            if (obj is Sdk.AreaStrokeList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IAreaStrokeList))
                    || adapter.Equals(typeof(HandwrittenData.IStrokeList)))
                {
                    // Either HandwrittenData interface unwraps to the same BaseAreaStrokeList
                    // value.
                    return ((Sdk.AreaStrokeList)obj).BaseAreaStrokeList;
                }
                else if (adapter.Equals(typeof(Sdk.IStrokeList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles single comments, with one interface per side.
    /// </summary>
    class CommentAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IComment),
                    typeof(Sdk.IComment)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is Comment)
            {
                if (adapter.Equals(typeof(HandwrittenData.IComment)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IComment)))
                {
                    // Each call creates a fresh Sdk.Comment around the comment.
                    return new Sdk.Comment((HandwrittenData.Comment)obj);
                }
            }
            if (obj is Sdk.Comment)
            {
                if (adapter.Equals(typeof(HandwrittenData.IComment)))
                {
                    return ((Sdk.Comment)obj).BaseComment;
                }
                else if (adapter.Equals(typeof(Sdk.IComment)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles comment lists in the same one-interface-per-side way as the other list factories.
    /// </summary>
    class CommentListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.ICommentList),
                    typeof(Sdk.ICommentList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is CommentList)
            {
                if (adapter.Equals(typeof(HandwrittenData.ICommentList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.ICommentList)))
                {
                    return new Sdk.CommentList((HandwrittenData.CommentList)obj);
                }
            }
            if (obj is Sdk.CommentList)
            {
                if (adapter.Equals(typeof(HandwrittenData.ICommentList)))
                {
                    // Unwraps through BaseCommentList.
                    return ((Sdk.CommentList)obj).BaseCommentList;
                }
                else if (adapter.Equals(typeof(Sdk.ICommentList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Only the HandwrittenData interface is offered, with no Sdk counterpart. A CustomAttribute
    /// can therefore only be handed back as itself, and every other request yields null.
    /// </summary>
    class CustomAttributeAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.ICustomAttribute)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is CustomAttribute)
            {
                if (adapter.Equals(typeof(HandwrittenData.ICustomAttribute)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles attribute sets. The unwrapping property here is named BaseSet rather than following
    /// the Base-plus-class-name pattern used by most of the other wrappers.
    /// </summary>
    class CustomAttributeSetAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.ICustomAttributeSet),
                    typeof(Sdk.ICustomAttributeSet)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is CustomAttributeSet)
            {
                if (adapter.Equals(typeof(HandwrittenData.ICustomAttributeSet)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.ICustomAttributeSet)))
                {
                    // A CustomAttributeSet asked for the Sdk interface is wrapped anew on each
                    // call.
                    return new Sdk.CustomAttributeSet((HandwrittenData.CustomAttributeSet)obj);
                }
            }
            if (obj is Sdk.CustomAttributeSet)
            {
                if (adapter.Equals(typeof(HandwrittenData.ICustomAttributeSet)))
                {
                    return ((Sdk.CustomAttributeSet)obj).BaseSet;
                }
                else if (adapter.Equals(typeof(Sdk.ICustomAttributeSet)))
                {
                    return obj;
                }
            }
            return null;
        }        
    }

    /// <summary>
    /// Lists five HandwrittenData interfaces and four Sdk ones. IFolderItem has no Sdk entry, so a
    /// Document can be requested as a folder item only on the HandwrittenData side.
    /// PageAdapterFactory also lists IProperties, IHistory and ILssProperties, so a request for one
    /// of those is served by whichever factory recognises obj as a document or a page.
    /// </summary>
    class DocumentAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IDocument),
                    typeof(HandwrittenData.IProperties),
                    typeof(HandwrittenData.ILssProperties),
                    typeof(HandwrittenData.IHistory),
                    typeof(HandwrittenData.IFolderItem),
                    typeof(Sdk.IDocument),
                    typeof(Sdk.IProperties),
                    typeof(Sdk.ILssProperties),
                    typeof(Sdk.IHistory)
                };
            }
        }

        /// <summary>
        /// Passing a Document with Sdk.IProperties builds a full Sdk.Document, not a
        /// properties-only object.
        /// </summary>
        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is Document)
            {
                if (adapter.Equals(typeof(HandwrittenData.IDocument))
                    || adapter.Equals(typeof(HandwrittenData.IProperties))
                    || adapter.Equals(typeof(HandwrittenData.ILssProperties))
                    || adapter.Equals(typeof(HandwrittenData.IHistory))
                    || adapter.Equals(typeof(HandwrittenData.IFolderItem)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IDocument))
                    || adapter.Equals(typeof(Sdk.IProperties))
                    || adapter.Equals(typeof(Sdk.ILssProperties))
                    || adapter.Equals(typeof(Sdk.IHistory)))
                {
                    // All four Sdk interfaces lead to the same kind of wrapper, Sdk.Document; the
                    // requested interface does not change what is built.
                    return new Sdk.Document((HandwrittenData.Document)obj);
                }
            }
            if (obj is Sdk.Document)
            {
                if (adapter.Equals(typeof(HandwrittenData.IDocument))
                    || adapter.Equals(typeof(HandwrittenData.IProperties))
                    || adapter.Equals(typeof(HandwrittenData.ILssProperties))
                    || adapter.Equals(typeof(HandwrittenData.IHistory))
                    || adapter.Equals(typeof(HandwrittenData.IFolderItem)))
                {
                    // This includes an IFolderItem request, even though an Sdk.Document cannot
                    // itself be requested as a folder item.
                    return ((Sdk.Document)obj).BaseDocument;
                }
                else if (adapter.Equals(typeof(Sdk.IDocument))
                    || adapter.Equals(typeof(Sdk.IProperties))
                    || adapter.Equals(typeof(Sdk.ILssProperties))
                    || adapter.Equals(typeof(Sdk.IHistory)))
                {
                    return obj;
                }
            }
            return null;            
        }
    }

    /// <summary>
    /// Handles layers, with one interface per side.
    /// </summary>
    class LayerAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.ILayer),
                    typeof(Sdk.ILayer)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is Layer)
            {
                if (adapter.Equals(typeof(HandwrittenData.ILayer)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.ILayer)))
                {
                    // Each call constructs a new Sdk.Layer around the layer.
                    return new Sdk.Layer((HandwrittenData.Layer)obj);
                }
            }
            if (obj is Sdk.Layer)
            {
                if (adapter.Equals(typeof(HandwrittenData.ILayer)))
                {
                    // Unwraps through BaseLayer.
                    return ((Sdk.Layer)obj).BaseLayer;
                }
                else if (adapter.Equals(typeof(Sdk.ILayer)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles layer lists.
    /// </summary>
    class LayerListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.ILayerList),
                    typeof(Sdk.ILayerList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is LayerList)
            {
                // Unqualified ILayerList resolves to HandwrittenData.ILayerList by the same
                // namespace lookup, so this test checks the same type as the qualified test used
                // for Sdk.LayerList below.
                if (adapter.Equals(typeof(ILayerList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.ILayerList)))
                {
                    return new Sdk.LayerList((HandwrittenData.LayerList)obj);
                }
            }
            if (obj is Sdk.LayerList)
            {
                if (adapter.Equals(typeof(HandwrittenData.ILayerList)))
                {
                    // Unwraps through BaseLayerList.
                    return ((Sdk.LayerList)obj).BaseLayerList;
                }
                else if (adapter.Equals(typeof(Sdk.ILayerList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles pages. It lists five interfaces on each side, in matching pairs, including the
    /// properties and history interfaces it shares with DocumentAdapterFactory.
    /// </summary>
    class PageAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IPage),
                    typeof(HandwrittenData.ILssPage),
                    typeof(HandwrittenData.IProperties),
                    typeof(HandwrittenData.IHistory),
                    typeof(HandwrittenData.ILssProperties),
                    typeof(Sdk.IPage),
                    typeof(Sdk.ILssPage),
                    typeof(Sdk.IProperties),
                    typeof(Sdk.IHistory),
                    typeof(Sdk.ILssProperties)
                };
            }
        }

        /// <summary>
        /// For example, a Page asked for Sdk.IHistory skips the HandwrittenData group and returns a
        /// new Sdk.Page, the same result an Sdk.IPage request would give.
        /// </summary>
        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is Page)
            {
                if (adapter.Equals(typeof(HandwrittenData.IPage))
                    || adapter.Equals(typeof(HandwrittenData.ILssPage))
                    || adapter.Equals(typeof(HandwrittenData.IProperties))
                    || adapter.Equals(typeof(HandwrittenData.IHistory))
                    || adapter.Equals(typeof(HandwrittenData.ILssProperties)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IPage))
                    || adapter.Equals(typeof(Sdk.ILssPage))
                    || adapter.Equals(typeof(Sdk.IProperties))
                    || adapter.Equals(typeof(Sdk.IHistory))
                    || adapter.Equals(typeof(Sdk.ILssProperties)))
                {
                    // One wrapper class serves all five Sdk interfaces.
                    return new Sdk.Page((HandwrittenData.Page)obj);
                }
            }
            if (obj is Sdk.Page)
            {
                if (adapter.Equals(typeof(HandwrittenData.IPage))
                   || adapter.Equals(typeof(HandwrittenData.ILssPage))
                   || adapter.Equals(typeof(HandwrittenData.IProperties))
                   || adapter.Equals(typeof(HandwrittenData.IHistory))
                   || adapter.Equals(typeof(HandwrittenData.ILssProperties)))
                {
                    // Any of the five HandwrittenData interfaces unwraps to BasePage.
                    return ((Sdk.Page)obj).BasePage;
                }
                else if (adapter.Equals(typeof(Sdk.IPage))
                    || adapter.Equals(typeof(Sdk.ILssPage))
                    || adapter.Equals(typeof(Sdk.IProperties))
                    || adapter.Equals(typeof(Sdk.IHistory))
                    || adapter.Equals(typeof(Sdk.ILssProperties)))
                {
                    return obj;
                }
            }
            return null;      
        }
    }

    /// <summary>
    /// Handles page lists, with one interface per side.
    /// </summary>
    class PageListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IPageList),
                    typeof(Sdk.IPageList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is PageList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IPageList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IPageList)))
                {
                    // Each call builds a new Sdk.PageList around the list.
                    return new Sdk.PageList((HandwrittenData.PageList)obj);
                }
            }
            if (obj is Sdk.PageList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IPageList)))
                {
                    // Unwraps through BasePageList.
                    return ((Sdk.PageList)obj).BasePageList;
                }
                else if (adapter.Equals(typeof(Sdk.IPageList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }
    
    /// <summary>
    /// Handles page stroke lists. It shares its HandwrittenData.IStrokeList and Sdk.IStrokeList
    /// entries with AreaStrokeListAdapterFactory and tells the two apart only by obj's runtime
    /// type.
    /// </summary>
    class PageStrokeListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IStrokeList),
                    typeof(HandwrittenData.IPageStrokeList),
                    typeof(Sdk.IStrokeList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is PageStrokeList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IStrokeList))
                || adapter.Equals(typeof(HandwrittenData.IPageStrokeList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IStrokeList)))
                {
                    // An Sdk.IStrokeList request on a PageStrokeList produces an
                    // Sdk.PageStrokeList.
                    return new Sdk.PageStrokeList((HandwrittenData.PageStrokeList)obj);
                }
            }
            if (obj is Sdk.PageStrokeList)
            {
                if (adapter.Equals(typeof(HandwrittenData.IStrokeList))
                || adapter.Equals(typeof(HandwrittenData.IPageStrokeList)))
                {
                    // The unwrapping property is BaseStrokeList, not a name based on
                    // PageStrokeList.
                    return ((Sdk.PageStrokeList)obj).BaseStrokeList;
                }
                else if (adapter.Equals(typeof(Sdk.IStrokeList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Offers only the Sdk interface and uses no wrapper. Factory.CreatePrivateData hands out a
    /// PrivateData typed as Sdk.IPrivateData, so the object is returned unchanged.
    /// </summary>
    class PrivateDataAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(Sdk.IPrivateData)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is PrivateData)
            {
                if (adapter.Equals(typeof(Sdk.IPrivateData)))
                {
                    return obj;
                }
            }
            // Any non-PrivateData object, or any other requested type, gets null.
            return null;
        }
    }

    /// <summary>
    /// Like PrivateDataAdapterFactory, this offers one Sdk interface and no conversion, so only a
    /// PrivateDataSet asked for that exact interface is returned, as itself.
    /// </summary>
    class PrivateDataSetAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(Sdk.IPrivateDataSet)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is PrivateDataSet)
            {
                if (adapter.Equals(typeof(Sdk.IPrivateDataSet)))
                {
                    return obj;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Handles recognition candidates, with one interface per side.
    /// </summary>
    class RecognitionCandidateAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IRecognitionCandidate),
                    typeof(Sdk.IRecognitionCandidate)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is RecognitionCandidate)
            {
                if (adapter.Equals(typeof(HandwrittenData.IRecognitionCandidate)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IRecognitionCandidate)))
                {
                    // Builds a new Sdk.RecognitionCandidate on each call.
                    return new Sdk.RecognitionCandidate((HandwrittenData.RecognitionCandidate)obj);
                }
            }
            if (obj is Sdk.RecognitionCandidate)
            {
                if (adapter.Equals(typeof(HandwrittenData.IRecognitionCandidate)))
                {
                    // Unwraps through BaseCandidate.
                    return ((Sdk.RecognitionCandidate)obj).BaseCandidate;
                }
                else if (adapter.Equals(typeof(Sdk.IRecognitionCandidate)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles candidate lists. The interfaces are named ICandidateList on both sides, while the
    /// classes are RecognitionCandidateList.
    /// </summary>
    class RecognitionCandidateListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.ICandidateList),
                    typeof(Sdk.ICandidateList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is RecognitionCandidateList)
            {
                if (adapter.Equals(typeof(HandwrittenData.ICandidateList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.ICandidateList)))
                {
                    // Builds a new Sdk.RecognitionCandidateList around the list on each call.
                    return new Sdk.RecognitionCandidateList((HandwrittenData.RecognitionCandidateList)obj);
                }
            }
            if (obj is Sdk.RecognitionCandidateList)
            {
                if (adapter.Equals(typeof(HandwrittenData.ICandidateList)))
                {
                    // Unwraps through BaseCandidateList.
                    return ((Sdk.RecognitionCandidateList)obj).BaseCandidateList;
                }
                else if (adapter.Equals(typeof(Sdk.ICandidateList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles recognition segments, with one interface per side.
    /// </summary>
    class RecognitionSegmentAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IRecognitionSegment),
                    typeof(Sdk.IRecognitionSegment)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is RecognitionSegment)
            {
                if (adapter.Equals(typeof(HandwrittenData.IRecognitionSegment)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IRecognitionSegment)))
                {
                    // Builds a new Sdk.RecognitionSegment on each call.
                    return new Sdk.RecognitionSegment((HandwrittenData.RecognitionSegment)obj);
                }
            }
            if (obj is Sdk.RecognitionSegment)
            {
                if (adapter.Equals(typeof(HandwrittenData.IRecognitionSegment)))
                {
                    // Unwraps through BaseSegment.
                    return ((Sdk.RecognitionSegment)obj).BaseSegment;
                }
                else if (adapter.Equals(typeof(Sdk.IRecognitionSegment)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles segment lists. The interfaces are named ISegmentList, while the classes are
    /// RecognitionSegmentList.
    /// </summary>
    class RecognitionSegmentListAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.ISegmentList),
                    typeof(Sdk.ISegmentList)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is RecognitionSegmentList)
            {
                if (adapter.Equals(typeof(HandwrittenData.ISegmentList)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.ISegmentList)))
                {
                    return new Sdk.RecognitionSegmentList((HandwrittenData.RecognitionSegmentList)obj);
                }
            }
            if (obj is Sdk.RecognitionSegmentList)
            {
                if (adapter.Equals(typeof(HandwrittenData.ISegmentList)))
                {
                    // Unwraps through BaseSegmentList.
                    return ((Sdk.RecognitionSegmentList)obj).BaseSegmentList;
                }
                else if (adapter.Equals(typeof(Sdk.ISegmentList)))
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Handles single strokes, with one interface per side.
    /// </summary>
    class StrokeAdapterFactory : IAdapterFactory
    {
        public Type[] Adapters
        {
            get
            {
                return new Type[]
                {
                    typeof(HandwrittenData.IStroke),
                    typeof(Sdk.IStroke)
                };
            }
        }

        public object GetAdapter(object obj, Type adapter)
        {
            if (obj is Stroke)
            {
                if (adapter.Equals(typeof(HandwrittenData.IStroke)))
                {
                    return obj;
                }
                else if (adapter.Equals(typeof(Sdk.IStroke)))
                {
                    // Each request wraps the stroke in a new Sdk.Stroke, so two requests give two
                    // distinct wrappers.
                    return new Sdk.Stroke((HandwrittenData.Stroke)obj);
                }
            }
            if (obj is Sdk.Stroke)
            {
                if (adapter.Equals(typeof(HandwrittenData.IStroke)))
                {
                    // Unwraps through BaseStroke.
                    return ((Sdk.Stroke)obj).BaseStroke;
                }
                else if (adapter.Equals(typeof(Sdk.IStroke)))
                {
                    return obj;
                }
            }
            // Null when obj is neither stroke type or adapter is neither stroke interface.
            return null;
        }
    }
}
