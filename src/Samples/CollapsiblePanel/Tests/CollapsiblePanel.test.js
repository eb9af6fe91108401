// Clicks the example page's panel headers in jsdom, running the page's own script from WebResource.axd.
const { test } = require('node:test');
const assert = require('node:assert');
const { JSDOM } = require('jsdom');

async function load() {
	const dom = await JSDOM.fromURL(process.env.EXAMPLE_URL || 'http://127.0.0.1:8080/', { runScripts: 'dangerously', resources: 'usable' });
	const window = dom.window;
	if (window.document.readyState !== 'complete')
		await new Promise(resolve => window.addEventListener('load', resolve));
	return window;
}

// the panel's contents display, its hidden field and its icon's src (null without an icon)
function state(window, id) {
	const img = window.document.getElementById(id + '_Img');
	return [window.document.getElementById(id + '_Contents').style.display,
		window.document.getElementById(id + '_IsCollapsed').value, img && img.getAttribute('src')];
}

function click(window, id) {
	window.document.getElementById(id + '_Header').click();
}

test('a click collapses an expanded panel and a second click expands it again', async () => {
	const window = await load();
	assert.deepStrictEqual(state(window, 'Messaging'), ['', '0', window.CollapsiblePanelUpImageUrl]);
	click(window, 'Messaging');
	assert.deepStrictEqual(state(window, 'Messaging'), ['none', '1', window.CollapsiblePanelDownImageUrl]);
	click(window, 'Messaging');
	assert.deepStrictEqual(state(window, 'Messaging'), ['', '0', window.CollapsiblePanelUpImageUrl]);
});

test('a click expands a panel declared Collapsed', async () => {
	const window = await load();
	assert.deepStrictEqual(state(window, 'Collapsed'), ['none', '1', window.CollapsiblePanelDownImageUrl]);
	click(window, 'Collapsed');
	assert.deepStrictEqual(state(window, 'Collapsed'), ['', '0', window.CollapsiblePanelUpImageUrl]);
});

test('a click changes nothing on a panel that is not Collapsible', async () => {
	const window = await load();
	click(window, 'Fixed');
	assert.deepStrictEqual(state(window, 'Fixed'), ['', '0', null]);
});
