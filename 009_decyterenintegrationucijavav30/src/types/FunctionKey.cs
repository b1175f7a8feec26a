/*
 * Holds one function key as a plain value object: fourteen instance fields, each with its own
 * getter and setter and nothing else. No method checks, converts or links the values. Every setter
 * stores its argument as given, null included, and every getter returns the stored value or
 * reference unchanged. Setters can be called in any order, and the class is marked Serializable
 * and carries the RPC value object attribute, as each field carries the RPC value attribute.
 */
namespace de.cyteren.integration.uci.java.v30.types
{
    /// <summary>
    /// A function key of the user: its kind, place and lamp state, and for USER keys the contact
    /// data and state of the user it shows.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
    [global::de.cyteren.com.rpc.annotation.RpcValueObjectAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValueObject;" })]
    public class FunctionKey : global::java.lang.Object, global::java.io.Serializable.__Interface
    {
        // Java serialization version number; a stream written with a different value is rejected
        // when Java serialization reads it back.
        private const long serialVersionUID = 1L;
        // Text identifier; nothing here checks it for null, emptiness or uniqueness among keys.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string id;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string name;
        // Place of the key as a plain int: 0 on a new instance, no range check, and negative
        // values are stored as given.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private int position;
        // The type setter does not touch the contact fields or userState, so switching a key away
        // from USER leaves the earlier user data in place unless those setters are called too.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType type;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState state;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string imageHash;
        // Only a hash string is held here, no image data.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string email;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string chatId;
        // Five separate number fields follow. None falls back to another, so each getter returns
        // null for its own field even when a sibling number is set.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string phoneNumber;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string phoneNumber2;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string internalPhoneNumber;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string homePhoneNumber;
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private string mobilePhoneNumber;
        // The setter keeps the caller's reference and the getter hands back that same object, not
        // a copy.
        [global::de.cyteren.com.rpc.annotation.RpcValueAttribute(new object[] { (byte)64, "Lde/cyteren/com/rpc/annotation/RpcValue;" })]
        private UserState userState;

        // Leaves every field at its default, with references null and position 0, so a getter
        // called before its setter returns that default.
        public FunctionKey()
        {
        }

        public virtual string getId()
        {
            return id;
        }

        public virtual void setId(string id)
        {
            this.id = id;
        }

        public virtual string getName()
        {
            return name;
        }

        public virtual void setName(string name)
        {
            this.name = name;
        }

        public virtual int getPosition()
        {
            return position;
        }

        public virtual void setPosition(int position)
        {
            this.position = position;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType getType()
        {
            return type;
        }

        public virtual void setType(global::de.cyteren.integration.uci.java.v30.values.FunctionKeyType type)
        {
            this.type = type;
        }

        public virtual global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState getState()
        {
            return state;
        }

        public virtual void setState(global::de.cyteren.integration.uci.java.v30.values.FunctionKeyState state)
        {
            this.state = state;
        }

        public virtual string getImageHash()
        {
            return imageHash;
        }

        public virtual void setImageHash(string imageHash)
        {
            this.imageHash = imageHash;
        }

        public virtual string getEmail()
        {
            return email;
        }

        public virtual void setEmail(string email)
        {
            this.email = email;
        }

        public virtual string getChatId()
        {
            return chatId;
        }

        public virtual void setChatId(string chatId)
        {
            this.chatId = chatId;
        }

        public virtual string getPhoneNumber()
        {
            return phoneNumber;
        }

        public virtual void setPhoneNumber(string phoneNumber)
        {
            this.phoneNumber = phoneNumber;
        }

        public virtual string getPhoneNumber2()
        {
            return phoneNumber2;
        }

        public virtual void setPhoneNumber2(string phoneNumber2)
        {
            this.phoneNumber2 = phoneNumber2;
        }

        public virtual string getInternalPhoneNumber()
        {
            return internalPhoneNumber;
        }

        public virtual void setInternalPhoneNumber(string internalPhoneNumber)
        {
            this.internalPhoneNumber = internalPhoneNumber;
        }

        public virtual string getHomePhoneNumber()
        {
            return homePhoneNumber;
        }

        public virtual void setHomePhoneNumber(string homePhoneNumber)
        {
            this.homePhoneNumber = homePhoneNumber;
        }

        public virtual string getMobilePhoneNumber()
        {
            return mobilePhoneNumber;
        }

        public virtual void setMobilePhoneNumber(string mobilePhoneNumber)
        {
            this.mobilePhoneNumber = mobilePhoneNumber;
        }

        public virtual UserState getUserState()
        {
            return userState;
        }

        public virtual void setUserState(UserState userState)
        {
            this.userState = userState;
        }
    }
}
