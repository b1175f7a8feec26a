/*
 * Keeps a server-side registry of RPC methods by name for lookup, along with the RPC objects that
 * own them. Names are built from an optional prefix, the interface annotation value and the
 * procedure name, joined with dots. Registering an object adds each of its methods and services,
 * and removes the ones it added if a name clash occurs. Work on the object map is done under a
 * lock on that map, while the method map is concurrent so lookups take no lock. A static default
 * instance is created when the class loads.
 */
using System;
using de.cyteren.com.rpc.annotation;
using de.cyteren.com.rpc.common;
using de.cyteren.com.rpc.services;
using java.util;
using java.util.concurrent;
using org.apache.commons.lang;
using org.apache.commons.logging;

namespace de.cyteren.com.rpc.server
{
	[Serializable]
	public class RpcObjectRegistry : java.lang.Object, java.io.Serializable.__Interface
	{
		/// <summary>
		/// Same as the four-argument form with no suffix, so the last part comes from the method's
		/// RpcProcedure annotation or its own name.
		/// </summary>
		public static string computeRpcMethodName(string rpcNamePrefix, java.lang.Class rpcInterface, java.lang.reflect.Method method)
		{
			return RpcObjectRegistry.computeRpcMethodName(rpcNamePrefix, rpcInterface, method, null);
		}

		public static string computeRpcMethodName(string rpcNamePrefix, java.lang.Class rpcInterface, java.lang.reflect.Method method, string rpcMethodNameSuffix)
		{
			// Example: prefix "app", interface annotation "user" and a method annotated "get" give
			// "app.user.get". With no prefix and no interface annotation the object name is empty,
			// no dot is added, and the result is just "get".
			string rpcMethodName = RpcObjectRegistry.computeRpcObjectName(rpcNamePrefix, rpcInterface);
			if (StringUtils.isNotEmpty(rpcMethodName))
			{
				rpcMethodName = rpcMethodName + ".";
			}
			// A non-empty suffix replaces the procedure part entirely, so neither the annotation
			// nor the method name is consulted.
			if (StringUtils.isNotEmpty(rpcMethodNameSuffix))
			{
				rpcMethodName = rpcMethodName + rpcMethodNameSuffix;
			}
			else
			{
				RpcProcedure rpcProcedure = (RpcProcedure)ReflectionUtils.findRpcAnnotationFromMethod(ikvm.@internal.ClassLiteral<RpcProcedure>.Value, method);
				if (rpcProcedure != null)
				{
					rpcMethodName = rpcMethodName + rpcProcedure.value();
				}
				else
				{
					rpcMethodName = rpcMethodName + method.getName();
				}
			}
			return rpcMethodName;
		}

		public virtual RpcMethod lookupRpcMethod(string rpcMethodName)
		{
			Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			RpcObjectRegistry.log.trace("Looking up server method with name " + rpcMethodName);
			// Returns null when no method of that name is registered.
			return (RpcMethod)((Map)this.rpcMethods).get(rpcMethodName);
		}

		public static string computeRpcObjectName(string rpcNamePrefix, java.lang.Class rpcInterface)
		{
			string rpcObjectName = "";
			// A blank prefix such as whitespace only is ignored, so the name never starts with
			// stray text or a dot.
			if (StringUtils.isNotBlank(rpcNamePrefix))
			{
				rpcObjectName = rpcNamePrefix;
			}
			RpcInterface rpcInterfaceAnnotation = (RpcInterface)ReflectionUtils.findRpcAnnotationFromInterface(ikvm.@internal.ClassLiteral<RpcInterface>.Value, rpcInterface);
			if (rpcInterfaceAnnotation != null)
			{
				string interfaceName = rpcInterfaceAnnotation.value();
				// A blank annotation value adds nothing, which leaves the prefix alone as the
				// object name.
				if (StringUtils.isNotBlank(interfaceName))
				{
					if (StringUtils.isNotEmpty(rpcObjectName))
					{
						rpcObjectName = rpcObjectName + ".";
					}
					rpcObjectName = rpcObjectName + interfaceName;
				}
			}
			return rpcObjectName;
		}

		public virtual void registerRpcObject(RpcObject rpcObject)
		{
			Validate.notNull(rpcObject, "rpcObject=null");
			// Holding the lock across the duplicate check and the final put means two objects with
			// the same name cannot both pass the check.
			lock (this.rpcObjects)
			{
				if (this.rpcObjects.containsKey(rpcObject.getName()))
				{
					throw new java.lang.IllegalArgumentException("An rpc object with the same name as " + rpcObject + " is already registered.");
				}
				// These sets track only what this call added, so a failure removes just these
				// entries and leaves alone the methods of the object that caused the clash.
				HashSet registeredMethods = new HashSet();
				HashSet registeredServices = new HashSet();
				try
				{
					if (RpcObjectRegistry.log.isTraceEnabled())
					{
						RpcObjectRegistry.log.trace("Registering " + rpcObject + "...");
					}
					Iterator methodIterator = rpcObject.getRpcMethods().iterator();
					while (methodIterator.hasNext())
					{
						RpcMethod rpcMethod = (RpcMethod)methodIterator.next();
						this.registerRpcMethod(rpcMethod);
						registeredMethods.add(rpcMethod);
					}
					Iterator serviceIterator = rpcObject.getRpcServices().iterator();
					while (serviceIterator.hasNext())
					{
						RpcService rpcService = (RpcService)serviceIterator.next();
						this.registerRpcService(rpcService);
						registeredServices.add(rpcService);
					}
					RpcObjectRegistry.log.debug("Successfully registered " + rpcObject);
				}
				catch (java.lang.IllegalArgumentException)
				{
					// Rollback runs only for IllegalArgumentException, the type registerRpcMethod
					// throws on a name clash, and the exception is then rethrown to the caller.
					this.unregisterRpcMethods(registeredMethods);
					this.unregisterRpcServices(registeredServices);
					RpcObjectRegistry.log.debug("Failed to register " + rpcObject);
					throw;
				}
				// The object is recorded only after all of its methods and services have
				// registered.
				this.rpcObjects.put(rpcObject.getName(), rpcObject);
			}
		}

		public virtual void registerRpcMethod(RpcMethod rpcMethod)
		{
			Validate.notNull(rpcMethod, "rpcMethod=null");
			// putIfAbsent makes the check and the insert one atomic step, so if two registrations
			// race for a name, the first entry is kept and the other one throws.
			RpcMethod existingRpcMethod = (RpcMethod)this.rpcMethods.putIfAbsent(rpcMethod.getName(), rpcMethod);
			if (existingRpcMethod != null)
			{
				throw new java.lang.IllegalArgumentException("Cannot register " + rpcMethod + ". The following server method with the same name is already registered: " + existingRpcMethod);
			}
			RpcObjectRegistry.log.debug("Registered  " + rpcMethod);
		}

		public virtual void registerRpcService(RpcService rpcService)
		{
			Validate.notNull(rpcService, "rpcService=null");
			// The service does its own registration and receives this registry to do it.
			rpcService.register(this);
		}

		public virtual void unregisterRpcMethods(Collection rpcMethods)
		{
			Validate.notNull(rpcMethods, "rpcMethods=null");
			Iterator iterator = rpcMethods.iterator();
			while (iterator.hasNext())
			{
				RpcMethod rpcMethod = (RpcMethod)iterator.next();
				this.unregisterRpcMethod(rpcMethod);
			}
		}

		public virtual void unregisterRpcServices(Collection rpcServices)
		{
			Validate.notNull(rpcServices, "rpcServices=null");
			Iterator iterator = rpcServices.iterator();
			while (iterator.hasNext())
			{
				RpcService rpcService = (RpcService)iterator.next();
				this.unregisterRpcService(rpcService);
			}
		}

		public virtual bool unregisterRpcMethod(RpcMethod rpcMethod)
		{
			Validate.notNull(rpcMethod, "rpcMethod=null");
			return this.unregisterRpcMethod(rpcMethod.getName());
		}

		public virtual bool unregisterRpcMethod(string rpcMethodName)
		{
			Validate.notEmpty(rpcMethodName, "rpcMethodName=empty");
			// Returns false when no method of that name was present.
			return ((Map)this.rpcMethods).remove(rpcMethodName) != null;
		}

		private RpcObject unregisterRpcObject(string namePrefix, java.lang.Class rpcInterface)
		{
			Validate.notNull(rpcInterface, "rpcInterface=null");
			lock (this.rpcObjects)
			{
				// The lookup uses the name computed from the prefix and interface, and the
				// object's methods and services are dropped only if an entry was found under that
				// name.
				RpcObject rpcObject = (RpcObject)this.rpcObjects.remove(RpcObjectRegistry.computeRpcObjectName(namePrefix, rpcInterface));
				if (rpcObject != null)
				{
					this.unregisterRpcMethods(rpcObject.getRpcMethods());
					this.unregisterRpcServices(rpcObject.getRpcServices());
				}
				return rpcObject;
			}
		}

		public virtual void unregisterRpcService(RpcService rpcService)
		{
			Validate.notNull(rpcService, "rpcService=null");
			rpcService.unregister(this);
		}

		public RpcObjectRegistry()
		{
			// Initial capacity 32, load factor 0.75 and an expected concurrency level of one
			// updating thread.
			this.rpcMethods = new ConcurrentHashMap(32, 0.75f, 1);
			this.rpcObjects = new HashMap();
		}

		public virtual RpcObject registerRpcObject(object rpcInstance, java.lang.Class rpcInterface)
		{
			// Builds an RpcObject for the instance from the interface's methods, then registers
			// it, and a name clash throws from the inner call.
			RpcObject rpcObject = RpcObject.createRpcObjectWithInterfaceMethods(rpcInterface, rpcInstance, null, null);
			this.registerRpcObject(rpcObject);
			return rpcObject;
		}

		public virtual void clear()
		{
			lock (this.rpcObjects)
			{
				this.rpcObjects.clear();
				((Map)this.rpcMethods).clear();
			}
		}

		public virtual bool isEmpty()
		{
			lock (this.rpcObjects)
			{
				return ((Map)this.rpcMethods).isEmpty() && this.rpcObjects.isEmpty();
			}
		}

		public virtual RpcObject unregisterRpcObject(java.lang.Class rpcInterface)
		{
			// A null prefix means the name is just the interface annotation value, so only objects
			// registered under that name are matched.
			return this.unregisterRpcObject((string)null, rpcInterface);
		}

		public virtual bool unregisterRpcObject(RpcObject rpcObject)
		{
			Validate.notNull(rpcObject, "rpcObject=null");
			return this.unregisterRpcObject(rpcObject.getNamePrefix(), rpcObject.getRpcInterface()) != null;
		}

		internal virtual Set getRegisteredRpcMethodNames()
		{
			// Returns a copy, so callers cannot change the registry through it, and registrations
			// made later do not show up in it.
			return new HashSet(((Map)this.rpcMethods).keySet());
		}

		static RpcObjectRegistry()
		{
			RpcObjectRegistry.log = LogFactory.getLog(ikvm.@internal.ClassLiteral<RpcObjectRegistry>.Value);
			RpcObjectRegistry.DEFAULT_REGISTRY = new RpcObjectRegistry();
		}

		private static Log log;

		/// <summary>
		/// Process-wide instance created once in the static constructor.
		/// </summary>
		public static RpcObjectRegistry DEFAULT_REGISTRY;

		/// <summary>
		/// Maps each method name to its RpcMethod; being concurrent, it lets lookups and
		/// single-method registration run without the object lock.
		/// </summary>
		private ConcurrentMap rpcMethods;

		/// <summary>
		/// Maps object names to RpcObjects in a plain HashMap, and every access to it in this class
		/// happens inside lock(this.rpcObjects).
		/// </summary>
		private Map rpcObjects;

		private const long serialVersionUID = 1L;
	}
}
