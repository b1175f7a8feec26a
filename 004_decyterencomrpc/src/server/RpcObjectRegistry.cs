/*
 * Keeps a server-side registry of RPC objects by name and of their RPC methods by computed method
 * name, so that a call name can be resolved through lookupRpcMethod. Registering an object does
 * several things in order. It adds each of the object's methods to the concurrent method map. It
 * then lets each of the object's services register itself against this registry. If any of these
 * steps throws IllegalArgumentException, the methods and services added so far are removed and the
 * exception is rethrown. The object itself is stored only after every step succeeds. Object-level
 * changes serialize on a lock over the object map, while single-method registration and lookup
 * rely on the concurrent map alone.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

using org.apache.commons.logging;
using org.apache.commons.lang;

using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.common.authentication;
using de.cyteren.com.rpc.services;

using java.util;

namespace de.cyteren.com.rpc.server
{
	[Serializable]
	public class RpcObjectRegistry : java.lang.Object, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
	{
        private const long serialVersionUID = 1L;

		private static Log log = LogFactory.getLog(ikvm.@internal.ClassLiteral<RpcObjectRegistry>.Value);
		
		/// <summary>
		/// Shared instance handed out by DEFAULT_REGISTRY, created once when the type is
		/// initialized.
		/// </summary>
		internal static RpcObjectRegistry defaultRegistry = new RpcObjectRegistry();
		
		/// <summary>
		/// Method name to RpcMethod; lookupRpcMethod and registerRpcMethod use it without taking
		/// the object lock.
		/// </summary>
		private java.util.concurrent.ConcurrentMap rpcMethods;
		/// <summary>
		/// Object name to RpcObject; a plain HashMap, so every access in this class happens inside
		/// lock (rpcObjects), which also guards the compound object-level updates.
		/// </summary>
		private Map rpcObjects;
		
		public RpcObjectRegistry()
		{
			rpcMethods = new java.util.concurrent.ConcurrentHashMap(32, 0.75f, 1);
			rpcObjects = new HashMap();
		}

		public static String computeRpcMethodName(String rpcNamePrefix, java.lang.Class rpcInterface, java.lang.reflect.Method method)
		{
			return computeRpcMethodName(rpcNamePrefix, rpcInterface, method, null);
		}
		
		/// <summary>
		/// Example: prefix "app", an interface annotated RpcInterface("calc") and a method add with
		/// no RpcProcedure and no suffix give "app.calc.add". With no prefix and no annotation the
		/// object part is empty and the result is just "add". A non-empty suffix replaces the
		/// procedure or method part entirely.
		/// </summary>
		public static String computeRpcMethodName(String rpcNamePrefix, java.lang.Class rpcInterface, java.lang.reflect.Method method, String rpcMethodNameSuffix)
		{
			String text = computeRpcObjectName(rpcNamePrefix, rpcInterface);
			if (StringUtils.isNotEmpty(text))
			{
				// The dot is added only when the object part is non-empty, so a name never starts
				// with a dot.
				text = new java.lang.StringBuilder().append(text).append(".").toString();
			}
			if (StringUtils.isNotEmpty(rpcMethodNameSuffix))
			{
				text = new java.lang.StringBuilder().append(text).append(rpcMethodNameSuffix).toString();
			}
			else
			{
				// An RpcProcedure annotation value takes the place of the method's own name.
				RpcProcedure rpcProcedure = (RpcProcedure)ReflectionUtils.findRpcAnnotationFromMethod(ikvm.@internal.ClassLiteral<RpcProcedure>.Value, method);
				if (rpcProcedure != null)
				{
					text = new java.lang.StringBuilder().append(text).append(rpcProcedure.value()).toString();
				}
				else
				{
					text = new java.lang.StringBuilder().append(text).append(method.getName()).toString();
				}
			}
			return text;
		}
		
		public virtual RpcMethod lookupRpcMethod(String rpcMethodName)
		{
			// Returns null when no method is registered under this name.
			Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			log.trace(new java.lang.StringBuilder().append("Looking up server method with name ").append(rpcMethodName).toString());
			return (RpcMethod)rpcMethods.get(rpcMethodName);
		}

		public static String computeRpcObjectName(String rpcNamePrefix, java.lang.Class rpcInterface)
		{
			String text = "";
			// A blank (whitespace-only) prefix is dropped here, whereas the method suffix is
			// checked only for emptiness.
			if (StringUtils.isNotBlank(rpcNamePrefix))
			{
				text = rpcNamePrefix;
			}
			// An interface without an RpcInterface annotation adds nothing, so the result can be
			// the empty string or just the prefix.
			RpcInterface rpcInterface2 = (RpcInterface)ReflectionUtils.findRpcAnnotationFromInterface(ikvm.@internal.ClassLiteral<RpcInterface>.Value, rpcInterface);
			if (rpcInterface2 != null)
			{
				String text2 = rpcInterface2.value();
				if (StringUtils.isNotBlank(text2))
				{
					if (StringUtils.isNotEmpty(text))
					{
						text = new java.lang.StringBuilder().append(text).append(".").toString();
					}
					text = new java.lang.StringBuilder().append(text).append(text2).toString();
				}
			}
			return text;
		}

		public virtual void registerRpcObject(RpcObject rpcObject)
		{
			Validate.notNull(rpcObject, "rpcObject=null");
			lock (rpcObjects)
			{
				// Duplicate object names are rejected before any method or service is touched.
				if (rpcObjects.containsKey(rpcObject.getName()))
				{
					String message = new java.lang.StringBuilder().append("An rpc object with the same name as ").append(rpcObject).append(" is already registered.").toString();
					throw new java.lang.IllegalArgumentException(message);
				}
				// These sets record only what this call actually added, so a rollback leaves
				// entries owned by other objects in place.
				java.util.HashSet hashSet = new java.util.HashSet();
				java.util.HashSet hashSet2 = new java.util.HashSet();
				try
				{
					if (log.isTraceEnabled())
					{
						log.trace(new java.lang.StringBuilder().append("Registering ").append(rpcObject).append("...").toString());
					}
					java.util.Iterator iterator = rpcObject.getRpcMethods().iterator();
					while (iterator.hasNext())
					{
						RpcMethod rpcMethod = (RpcMethod)iterator.next();
						// registerRpcMethod throws on a name clash before the add, so the clashing
						// name, which belongs to someone else, is not in the set and is not
						// removed.
						registerRpcMethod(rpcMethod);
						hashSet.add(rpcMethod);
					}
					java.util.Iterator iterator2 = rpcObject.getRpcServices().iterator();
					while (iterator2.hasNext())
					{
						RpcService rpcService = (RpcService)iterator2.next();
						// The service decides what it adds to the registry; an
						// IllegalArgumentException from it triggers the same rollback.
						registerRpcService(rpcService);
						hashSet2.add(rpcService);
					}
					log.debug(new java.lang.StringBuilder().append("Successfully registered ").append(rpcObject).toString());
				}
				catch (java.lang.IllegalArgumentException ex)
				{
					unregisterRpcMethods(hashSet);
					unregisterRpcServices(hashSet2);
					log.debug(new java.lang.StringBuilder().append("Failed to register ").append(rpcObject).toString());
					throw ex;
				}
				// The object becomes visible only after all its methods and services were
				// registered.
				rpcObjects.put(rpcObject.getName(), rpcObject);
			}
		}
		
		public virtual void registerRpcMethod(RpcMethod rpcMethod)
		{
			Validate.notNull(rpcMethod, "rpcMethod=null");
			// putIfAbsent makes check and insert one atomic step, so two concurrent registrations
			// of the same name cannot both succeed.
			RpcMethod rpcMethod2 = (RpcMethod)rpcMethods.putIfAbsent(rpcMethod.getName(), rpcMethod);
			if (rpcMethod2 != null)
			{
				String message = new java.lang.StringBuilder().append("Cannot register ").append(rpcMethod).append(". The following server method with the same name is already registered: ").append(rpcMethod2).toString();
				throw new java.lang.IllegalArgumentException(message);
			}
			log.debug(new java.lang.StringBuilder().append("Registered  ").append(rpcMethod).toString());
		}
		
		public virtual void registerRpcService(RpcService rpcService)
		{
			Validate.notNull(rpcService, "rpcService=null");
			rpcService.register(this);
		}
		
		public virtual void unregisterRpcMethods(java.util.Collection rpcMethods)
		{
			Validate.notNull(rpcMethods, "rpcMethods=null");
			java.util.Iterator iterator = rpcMethods.iterator();
			while (iterator.hasNext())
			{
				RpcMethod rpcMethod = (RpcMethod)iterator.next();
				unregisterRpcMethod(rpcMethod);
			}
		}
		
		public virtual void unregisterRpcServices(java.util.Collection rpcServices)
		{
			Validate.notNull(rpcServices, "rpcServices=null");
			java.util.Iterator iterator = rpcServices.iterator();
			while (iterator.hasNext())
			{
				RpcService rpcService = (RpcService)iterator.next();
				unregisterRpcService(rpcService);
			}
		}
		
		public virtual bool unregisterRpcMethod(RpcMethod rpcMethod)
		{
			Validate.notNull(rpcMethod, "rpcMethod=null");
			return unregisterRpcMethod(rpcMethod.getName());
		}
		
		public virtual bool unregisterRpcMethod(String rpcMethodName)
		{
			Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			// Removes whatever method currently holds this name and reports whether one was
			// present.
			if ((RpcMethod)rpcMethods.remove(rpcMethodName) != null)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Finds the object by the name computeRpcObjectName derives from prefix and interface, so
        /// it only matches objects whose getName() yields that same string.
        /// </summary>
        private RpcObject unregisterRpcObject(String namePrefix, java.lang.Class rpcInterface)
        {
            Validate.notNull(rpcInterface, "rpcInterface=null");
            lock (rpcObjects)
            {
                RpcObject rpcObject = (RpcObject)rpcObjects.remove(computeRpcObjectName(namePrefix, rpcInterface));
                if (rpcObject != null)
                {
                    // Methods and services are removed under the same lock that registration
                    // holds.
                    unregisterRpcMethods(rpcObject.getRpcMethods());
                    unregisterRpcServices(rpcObject.getRpcServices());
                    return rpcObject;
                }
            }
            return null;
        }

		public virtual void unregisterRpcService(RpcService rpcService)
		{
			Validate.notNull(rpcService, "rpcService=null");
			rpcService.unregister(this);
		}
		
		public virtual RpcObject registerRpcObject(System.Object rpcInstance, java.lang.Class rpcInterface)
		{
			// The same duplicate checks and rollback as for a prebuilt RpcObject apply.
			RpcObject rpcObject = RpcObject.createRpcObjectWithInterfaceMethods(rpcInterface, rpcInstance, null, null);
			registerRpcObject(rpcObject);
			return rpcObject;
		}
		
		public virtual void clear()
		{
			lock (rpcObjects)
			{
				// Both maps are emptied directly; services are not asked to unregister.
				rpcObjects.clear();
				rpcMethods.clear();
			}
		}
		
		public virtual bool isEmpty()
		{
            int result;
            lock (rpcObjects)
            {
                // True only when both maps are empty; a method added through registerRpcMethod
                // alone keeps this false even with no objects.
                result = (rpcMethods.isEmpty() && rpcObjects.isEmpty()) ? 1 : 0;
			}
			return result != 0;
		}
		
		public virtual RpcObject unregisterRpcObject(java.lang.Class rpcInterface)
		{
			// With a null prefix only the interface annotation forms the name, so objects
			// registered under a prefix are not found here.
			return unregisterRpcObject((String)null, rpcInterface);
		}
		
		public virtual bool unregisterRpcObject(RpcObject rpcObject)
		{
			Validate.notNull(rpcObject, "rpcObject=null");
            return unregisterRpcObject(rpcObject.getNamePrefix(), rpcObject.getRpcInterface()) != null ? true : false;
		}
		
		internal virtual java.util.Set getRegisteredRpcMethodNames()
		{
			// Returns a copy, so callers can iterate while registrations change.
			return new java.util.HashSet(rpcMethods.keySet());
		}

        #region ISerializable Members

        [System.Security.SecurityCritical]
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Field state is written and read back through IKVM's Java-serialization bridge.
            ikvm.@internal.Serialization.writeObject(this, info);
        }

        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo p0, System.Runtime.Serialization.StreamingContext p1)
        {
            GetObjectData(p0, p1);
        }

        protected RpcObjectRegistry(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            ikvm.@internal.Serialization.readObject(this, info);
        }

        #endregion

        public static RpcObjectRegistry DEFAULT_REGISTRY
        {
            get
            {
                return RpcObjectRegistry.defaultRegistry;
            }
        }
    }
}
