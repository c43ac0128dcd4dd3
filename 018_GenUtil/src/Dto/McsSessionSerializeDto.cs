/*
 * Carries a session value and a user token. The copy constructor copies both through their
 * getters. getString encrypts each value through DtoEncryptDecrypt with a trailing "##", and
 * setObject decrypts two slots and assigns them back in the same order.
 */
using System;

using GenUtil.Util;

namespace GenUtil.Dto {
	public class McsSessionSerializeDto {
		private String session;
		private String userToken;

		public McsSessionSerializeDto() {
		}

		//copy constructor
		public McsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerialize) {
			this.session = mcsSessionSerialize.getSession();
			this.userToken = mcsSessionSerialize.getUserToken();
		}

		public String Session {
			get {
				return this.session;
			}
			set {
				this.session = value;
			}
		}
		public String getSession() {
			return session;
		}
		public void setSession(String value) {
			this.session = value;
		}

		public String UserToken {
			get {
				return this.userToken;
			}
			set {
				this.userToken = value;
			}
		}
		public String getUserToken() {
			return userToken;
		}
		public void setUserToken(String value) {
			this.userToken = value;
		}

		public String getString() {
			String returnStr = "";
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				// A null value becomes an empty slot and other values are trimmed, so setObject
				// returns "" rather than null for a value that was never set.
				returnStr += enDecrypt.stringEncryption(this.getSession() == null ? "" : this.getSession().Trim()) + "##";
				returnStr += enDecrypt.stringEncryption(this.getUserToken() == null ? "" : this.getUserToken().Trim()) + "##";
			} catch(Exception e) {
				throw e;
			}

			return returnStr;
		}

		public void setObject(String tempString) {
			// Two slots: the session first, then the user token, matching getString.
			int size = 2;
			String[] strArr = new String[size];
			DtoEncryptDecrypt enDecrypt = new DtoEncryptDecrypt();

			try {
				int i = 0;

				strArr = enDecrypt.stringDecryption(tempString, size);

				this.setSession(strArr[i++]);
				this.setUserToken(strArr[i++]);
			} catch(Exception e) {
				throw e;
			}
		}
	}
}
