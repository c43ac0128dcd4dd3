/*
 * Each static method returns a new concrete implementation on every call, so callers depend only
 * on the VELLENO interfaces and share no instance.
 */
using GenOutBound.VELLENO.service.impl;

namespace GenOutBound.VELLENO.service {
	public class VELLENOServiceFactory{
		public static VELLENOService getVELLENOService(){
			return new VELLENOServiceImpl();
		}
		public static VELLENOParserReg getVELLENOParserReg(){
			return new VELLENOParserRegImpl();
		}
		public static VELLENOParserCvor getVELLENOParserCvor(){
			return new VELLENOParserCvorImpl();
		}
		public static OutputHandler getOutputHandler(){
			return new OutputHandlerImpl();
		}
	}
}
