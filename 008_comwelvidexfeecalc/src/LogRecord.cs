/*
 * Abstract base holding one Query, which subclasses reach directly or through overridable
 * accessors.
 */
using com.welvidex.feecalc.busobj;

public abstract class LogRecord {

	protected Query q;

	public virtual Query getQuery() {
		return q;
	}

	public virtual void setQuery(Query query) {
		this.q = query;
	}
}
